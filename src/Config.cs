//=======================================
// Config
// Base Set
//=======================================
using UnityEngine;

public class Config
{
	/// <summary>
	/// Guards lazy setup: every accessor calls Init first if it has not run, so the keys are set
	/// before any read or write.
	/// </summary>
	public static bool chkInit = false;

	public static void Init()
	{
		EncryptedPlayerPrefs.keys = new string[] {"PREFS_KEY_PLACEHOLDER_1", "PREFS_KEY_PLACEHOLDER_2", "PREFS_KEY_PLACEHOLDER_3", "PREFS_KEY_PLACEHOLDER_4", "PREFS_KEY_PLACEHOLDER_5"};

        chkInit = true;
	}
	
	/// <summary>
	/// Values are stored under the enum member's name, so renaming a CONFIGIDX member loses
	/// whatever was saved under the old name. Only the six listed indices are read; any other index
	/// returns an empty string without touching storage.
	/// </summary>
	public static string getString(CONFIGIDX Idx)
	{
		if(!chkInit) Init();
		
		string ret = string.Empty;
		
		switch(Idx)
		{
		case CONFIGIDX.LOGIN_ID:
			ret = EncryptedPlayerPrefs.GetString(Idx.ToString(), string.Empty);
			break;
		case CONFIGIDX.LOGIN_PASS:
			ret = EncryptedPlayerPrefs.GetString(Idx.ToString(), string.Empty);
			break;
		case CONFIGIDX.LAST_TRANSACTIONID:
			// Unlike the other entries, a missing transaction id reads as "0" rather than as an
			// empty string.
			ret = EncryptedPlayerPrefs.GetString(Idx.ToString(), "0");
			break;
		case CONFIGIDX.PHONEBOOK_DATA:
			ret = EncryptedPlayerPrefs.GetString(Idx.ToString(), string.Empty);
			break;
		case CONFIGIDX.NICKNAME:
			ret = EncryptedPlayerPrefs.GetString(Idx.ToString(), string.Empty);
			break;
		case CONFIGIDX.LANGUAGE:
			ret = EncryptedPlayerPrefs.GetString(Idx.ToString(), string.Empty);
			break;
		}
		
		return ret;
	}

	/// <summary>
	/// XORs each character with 85, so calling it twice returns the input (e.g. 'A' 65 → 20 → 65);
	/// an empty string gives an empty string.
	/// </summary>
	public static string codedingAppString(string szValue)
	{
		string retMsg = string.Empty;
		
		for(int i=0; i<szValue.Length; ++i)
		{
			retMsg += (char)(szValue[i]^85);
		}
		
		return retMsg;		
	}

	public static void setString(CONFIGIDX Idx, string szValue)
	{
		if(!chkInit) Init();
		
		// Indices not listed here are not stored.
		switch(Idx)
		{
		case CONFIGIDX.LOGIN_ID:
			EncryptedPlayerPrefs.SetString(Idx.ToString(), szValue);
			break;
		case CONFIGIDX.LOGIN_PASS:
			EncryptedPlayerPrefs.SetString(Idx.ToString(), szValue);
			break;
		case CONFIGIDX.LAST_TRANSACTIONID:
			EncryptedPlayerPrefs.SetString(Idx.ToString(), szValue);
			break;
		case CONFIGIDX.PHONEBOOK_DATA:
			EncryptedPlayerPrefs.SetString(Idx.ToString(), szValue);
			break;
		case CONFIGIDX.NICKNAME:
			EncryptedPlayerPrefs.SetString(Idx.ToString(), szValue);
			break;
		case CONFIGIDX.LANGUAGE:
			EncryptedPlayerPrefs.SetString(Idx.ToString(), szValue);
			break;
		}
	}
	
	public static int getInt(CONFIGIDX Idx)
	{
		if(!chkInit) Init();
		
		int ret = 0;
		ret = (int)EncryptedPlayerPrefs.GetInt(Idx.ToString(), 0);
		
		return ret;
	}

	public static void setInt(CONFIGIDX Idx, int nValue)
	{
		if(!chkInit) Init();

		EncryptedPlayerPrefs.SetInt(Idx.ToString(), nValue);
	}

    public static float getFloat(CONFIGIDX Idx)
    {
        if (!chkInit) Init();

        float ret = 1.0f;
        // A missing float reads as 1.0, while getInt falls back to 0.
        ret = (float)EncryptedPlayerPrefs.GetFloat(Idx.ToString(), 1.0f);

        return ret;
    }

    public static void setFloat(CONFIGIDX Idx, float nValue)
    {
        if (!chkInit) Init();

        EncryptedPlayerPrefs.SetFloat(Idx.ToString(), nValue);
    }
}
