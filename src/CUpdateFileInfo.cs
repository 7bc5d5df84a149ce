/// <summary>
/// Holds the fields read from the update-check XML. Clear resets every field to null or false
/// before a reload.
/// </summary>
public class CUpdateFileInfo
{
	public string m_strVersion;

	public string m_strData;

	public string m_strAndroidMarketPath;
	public string m_strIPhoneMarketPath;

	public bool m_UseUpdateFolder;

	public void Clear()
	{
		m_strVersion = null;
		m_strData = null;
		m_strAndroidMarketPath = null;
		m_strIPhoneMarketPath = null;
		m_UseUpdateFolder = false;
	}
}
