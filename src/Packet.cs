/// <summary>
/// Defines login and signup network messages. Each R_ class reads its fields in its constructor
/// from the received buffers through PKMAKER getters, in declaration order. Each S_ class writes
/// its fields into a new ByteBuffer through PKMAKER makers and hands the bytes to
/// GameSocket.WritePacket with a fixed message number. The field order in these readers and writers
/// is the wire layout, so reordering a line breaks the exchange with the other end. clear resets
/// strings to empty and ints to 0.
/// </summary>
public class R_LOGIN_UPDATE
{
    public string szCMSG;

    public R_LOGIN_UPDATE(ByteBuffer[] bBuffer)
    {
        this.szCMSG = PKMAKER.get_String(bBuffer);
    }

    ~R_LOGIN_UPDATE()
    {
    }

    public void clear()
    {
        this.szCMSG = string.Empty;
    }
}

public class R_LOGIN_CHECKUP
{
    public string szCMSG;

    public R_LOGIN_CHECKUP(ByteBuffer[] bBuffer)
    {
        this.szCMSG = PKMAKER.get_String(bBuffer);
    }

    ~R_LOGIN_CHECKUP()
    {
    }

    public void clear()
    {
        this.szCMSG = string.Empty;
    }
}

public class S_LOGIN_SIGNUPFORGUEST
{
    public int nOSTYPE;
    public string szCountryCode;
    public int bySex;
    public string szNickname;

    public S_LOGIN_SIGNUPFORGUEST()
    {
        this.nOSTYPE = 0;
        this.szCountryCode = string.Empty;
        this.bySex = 0;
        this.szNickname = string.Empty;
    }

    public void send()
    {
        ByteBuffer a = new ByteBuffer();
        // nOSTYPE and bySex are ints but are written with make_Byte, so they travel as byte-sized
        // fields.
        PKMAKER.make_Byte(a, this.nOSTYPE);
        PKMAKER.make_String(a, this.szCountryCode);
        PKMAKER.make_Byte(a, this.bySex);
        PKMAKER.make_String(a, this.szNickname);
        GameSocket.WritePacket((ushort)1015, a.array(), a._nAddPos);
    }

    public void clear()
    {
        this.nOSTYPE = 0;
        this.szCountryCode = string.Empty;
        this.bySex = 0;
        this.szNickname = string.Empty;
    }
}

public class R_LOGIN_SIGNUPFORGUESTERROR
{
    public string errorCode;

    public R_LOGIN_SIGNUPFORGUESTERROR(ByteBuffer[] bBuffer)
    {
        this.errorCode = PKMAKER.get_String(bBuffer);
    }

    public void clear()
    {
        this.errorCode = string.Empty;
    }
}

public class R_LOGIN_SIGNUPFORGUESTOK
{
    public string szID;
    public string szPW;
    public string szNICK;

    public R_LOGIN_SIGNUPFORGUESTOK(ByteBuffer[] bBuffer)
    {
        this.szID = PKMAKER.get_String(bBuffer);
        this.szPW = PKMAKER.get_String(bBuffer);
        this.szNICK = PKMAKER.get_String(bBuffer);
    }

    public void clear()
    {
        this.szID = string.Empty;
        this.szPW = string.Empty;
        this.szNICK = string.Empty;
    }
}

public class S_SIGNUPFORFACEBOOK
{
    public string szID;
    public string szName;
    public string szToken;
    public string szEmail;
    public int bySex;
    public string szLang;

    /// <summary>
    /// Fields start at their defaults (null strings, 0 sex); send writes whatever the caller has
    /// assigned.
    /// </summary>
    public S_SIGNUPFORFACEBOOK()
    {
    }

    public void send()
    {
        ByteBuffer a = new ByteBuffer();
        PKMAKER.make_String(a, this.szID);
        PKMAKER.make_String(a, this.szName);
        PKMAKER.make_String(a, this.szToken);
        PKMAKER.make_String(a, this.szEmail);
        PKMAKER.make_Byte(a, this.bySex);
        PKMAKER.make_String(a, this.szLang);

        GameSocket.WritePacket((ushort)1018, a.array(), a._nAddPos);
    }
}

public class R_SIGNUPFORFACEBOOK
{
    /// <summary>
    /// This reply has no fields, so nothing is read from the buffer.
    /// </summary>
    public R_SIGNUPFORFACEBOOK(ByteBuffer[] bBuffer)
    {
    }
}

public class R_SIGNUPFORFACEBOOK_ERROR
{
    public int errorCode;

    public R_SIGNUPFORFACEBOOK_ERROR(ByteBuffer[] bBuffer)
    {
        // Unlike the guest signup error, which is read as a string, this error code is read as a
        // 32-bit int.
        this.errorCode = PKMAKER.get_Int32(bBuffer);
    }
}

public class R_SHOPSTATE
{
    public int openThirdPG;

    public R_SHOPSTATE(ByteBuffer[] bBuffer)
    {
        // Read as a single byte and widened to int.
        this.openThirdPG = PKMAKER.get_Byte(bBuffer);
    }
}
