/*
 * Declares plain data holders for game progress, jackpot, rooms, items, channels, entries, room
 * creation and timing. Classes with constructors set their defaults there, and clear methods,
 * where present, reset the scalar fields to those defaults. The rest rely on language defaults, so
 * their numbers start at 0, bools false and strings null until assigned. Being classes, instances
 * are passed by reference, so every holder of one sees changes made through any other.
 */
using System.Collections.Generic;
using UnityEngine;

public class stGAMESTATE
{
    public GSTEP nStep;
    public int nCurrentTurn;
    public int nGameCnt;
    public int nPlayerCnt;
    public int nSunSerial;
    public int nOpenFirst;
    public bool bReq_Start;
    public float fAutoStart;
    public int nMyJokbo;
    public bool bLight;
    public long nTotalBetMoney;
    public long nBetMoney;
    public long nAnteMoney;
    public int nCheck;
    public long nCallMoney;
    public stGAMESTATE()
    {
        this.nStep = GSTEP.IS_STOP;
        this.fAutoStart = 0.0f;
        this.nGameCnt = 0;
        this.bReq_Start = false;
        this.nSunSerial = 0;
        this.nCurrentTurn = 0;
        this.nPlayerCnt = 0;
        this.nOpenFirst = 0;
        // nMyJokbo is the only field here whose starting value is -1 rather than 0.
        this.nMyJokbo = -1;
        this.bLight = false;
        this.nTotalBetMoney = 0;
        this.nBetMoney = 0;
        this.nAnteMoney = 0;
        this.nCheck = 0;
        this.nCallMoney = 0;
    }
    /// <summary>
    /// Writes exactly the constructor's values, so any field added to the class must be reset in
    /// both places to keep a cleared state equal to a new one.
    /// </summary>
    public void clear()
    {
        this.nStep = GSTEP.IS_STOP;
        this.fAutoStart = 0.0f;
        this.nGameCnt = 0;
        this.bReq_Start = false;
        this.nSunSerial = 0;
        this.nCurrentTurn = 0;
        this.nPlayerCnt = 0;
        this.nOpenFirst = 0;
        this.nMyJokbo = -1;
        this.bLight = false;
        this.nTotalBetMoney = 0;
        this.nBetMoney = 0;
        this.nAnteMoney = 0;
        this.nCheck = 0;
        this.nCallMoney = 0;
    }
}

public class stJACKPOT
{
    public bool bIsJackpot;
    public float fTime;
    public long nMoney;

    public stJACKPOT()
    {
        bIsJackpot = false;
        fTime = 0.0f;
        nMoney = 0;
    }
}

/// <summary>
/// Has no constructor, so all strings, including the room name, password and ids, start null and
/// rtRect starts as an all-zero Rect until filled.
/// </summary>
public class stROOODATA
{
    public bool bDataEmpty;
    public bool bIsPlay;
    public int nNo;
    public string szRoomName;
    public string szPwd;
    public string szLimitMoney;
    public int nopt;
    public int nState;
    public int nHost;
    public long nMoney;
    public long nMaxMoney;
    public int nBetMoney;
    public bool bIP_block;
    public int nPrivate;
    public int nCurUserCnt;
    public int nMaxUser;
    public int nCurWatcher;
    public int nMaxWatcher;

    public int nRule1;
    public int nRule2;
    public int nRule3;
    public int nRule4;
    public int nRule5;

	public string szId1;
    public string szId2;
    public string szId3;
    public string szId4;

    public string szName1;
    public string szName2;
    public string szName3;
    public string szName4;

    public int nSex1;
    public int nSex2;
    public int nSex3;
    public int nSex4;

    public int nAVTIDX1;
    public int nAVTIDX2;
    public int nAVTIDX3;
    public int nAVTIDX4;
	
    /// <summary>
    /// Each seat's money appears as two ints plus a long; nothing here links them, so whatever
    /// fills this object must keep the three consistent.
    /// </summary>
    public int nHiMoney1;
    public int nLoMoney1;
    public long n64Money1;

    public int nHiMoney2;
    public int nLoMoney2;
    public long n64Money2;

    public int nHiMoney3;
    public int nLoMoney3;
    public long n64Money3;

    public int nHiMoney4;
    public int nLoMoney4;
    public long n64Money4;

    public int nEHiMoney;
    public int nELoMoney;
    public long n64EntryMoney;

    public long nTableMoney;
    public long n64LimitMoney;
    public long nAnteMoney;

    public int nFrame;
    public Rect rtRect;
}

public class stITEM
{
    public string szCode;
    public string szName;
    public string szDetail;
    public string szLimitDate;
    public int nID;
    public int nCode;
    public int nCount;
    public int nHour;
    public int nMin;
    public bool bUse;
    public bool bWeb;
    public int nPlatinum;

    /// <summary>
    /// Strings start empty rather than null, unlike the constructor-less holders in this file.
    /// </summary>
    public stITEM()
    {
        szCode = string.Empty;
        szName = string.Empty;
        szDetail = string.Empty;
        szLimitDate = string.Empty;
        nID = 0;
        nCode = 0;
        nCount = 0;
        nHour = 0;
        nMin = 0;
        bUse = false;
        bWeb = false;
        nPlatinum = 0;
    }
}

/// <summary>
/// No defaults: szName and szIp are null and the counters 0 until assigned.
/// </summary>
public class stCHANNELDATA
{
    public string szName;
    public string szIp;
    public int nPort;
    public int nChannel;
    public int nCurUser;
    public int nMaxUser;
    public int nState;
}

public class stENTRY
{
    public int nIndex;
    public bool bEnable;
    public int nChannel;
    public string szText;
}

public class stMAKEROOM
{
    public string szName;
    public string szPrivateNo;
    public bool bOpen;
    public long nMoney;
    public int nMaxUser;
    public int nMaxWatcher;

    public int nRule1;
    public int nRule2;
    public int nRule3;
    public int nRule4;
    public int nRule5;

    public bool bisCreated;
    public ANTE csANTE;
    public List<stITEM> lItemList;
    public bool bIpblock;

    /// <summary>
    /// Defaults allow 4 players and 5 watchers and allocate the ANTE and item list that clear(true)
    /// later empties in place.
    /// </summary>
    public stMAKEROOM()
    {
        szName = string.Empty;
        szPrivateNo = string.Empty;

        bOpen = false;
        nMoney = 0;
        nMaxUser = 4;
        nMaxWatcher = 5;

        nRule1 = 0;
        nRule2 = 0;
        nRule3 = 0;
        nRule4 = 0;
        nRule5 = 0;

        bisCreated = false;
        csANTE = new ANTE();

        lItemList = new List<stITEM>();
        bIpblock = false;
    }
    public void item_clear()
    {
        lItemList.Clear();
    }
    /// <summary>
    /// Resets the scalar settings to the constructor values on every call; only when ball is true
    /// are the ANTE and item list cleared, and even then the same objects are kept, so references
    /// held elsewhere stay valid.
    /// </summary>
    public void clear(bool ball)
    {
        szName = string.Empty;
        szPrivateNo = string.Empty;

        bOpen = false;
        nMoney = 0;
        nMaxUser = 4;
        nMaxWatcher = 5;

        nRule1 = 0;
        nRule2 = 0;
        nRule3 = 0;
        nRule4 = 0;
        nRule5 = 0;
        bisCreated = false;
        bIpblock = false;

        if (ball)
        {
            csANTE.clear();
            item_clear();
        }
    }
}

/// <summary>
/// Only fGame_AutoStart has a starting value, 2.0; every other delay is 0 until assigned.
/// </summary>
public class stDELAY_TIME
{
    public float fGame_AutoStart = 2.0f;

    public float fMini_Toggle;
    public float fMIni_Blend;
    public float fJ_Info_Move;

    public float fCard_Move;
    public float fCard_Div;
    public float fCard_delay;
    public float fCard_setupe;
    public float fCard_sort;
    public float fCard_select;
    public float fCard_swap;
    public float fCard_blend;

    public float fChip_Move;
    public float fChip_Bland;

    public float fPlay_Betting;
    public float fBet_Delay;
    public float fAutoBet_Delay;
    public float fCard_jokbo;

    public float fR_Money;
    public float fR_Money_Bland;
    public float fR_Money_Move;
    public float fR_ChipMove;
    public float fR_ChipBlend;
    public float fR_ChipDelay;
    public float fR_ChipStay;
    public float fResultDelay;
}
