/*
 * Packet classes for the game server link. Each R_ class decodes one incoming message in its
 * constructor by reading fields from the shared ByteBuffer array, in a fixed order, through
 * PKMAKER. Each S_ class writes its public fields into a fresh ByteBuffer and passes the array and
 * _nAddPos to GameSocket.WritePacket under a numeric packet id. The st classes are nested records:
 * a message reads them with set and writes them with get. Nothing in the stream marks where one
 * field ends and the next begins, so every read and write order here must match the other side
 * exactly, and one misplaced field shifts all later reads. Lists travel as an Int32 count followed
 * by that many records, and clear resets fields to zero or empty so an instance can be reused.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Collections.Generic;

/// <summary>
/// Decodes a one-byte type, widened into the int field, followed by a string.
/// </summary>
public class R_ADMIN_INFOMESSAGE
{
	public int nTYPE;
	public string szINFOMSG;
	
	public R_ADMIN_INFOMESSAGE(ByteBuffer[] bBuffer)
	{
		nTYPE = PKMAKER.get_Byte(bBuffer);
		szINFOMSG = PKMAKER.get_String(bBuffer);
	}
	~R_ADMIN_INFOMESSAGE()
	{
	}
	public void clear()
	{
		nTYPE = 0;
		szINFOMSG = string.Empty;
	}
};

/// <summary>
/// Reads two strings back to back, szID first; swapping the two reads would swap the values,
/// because nothing in the stream tells them apart.
/// </summary>
public class R_ADMIN_DISCONNECT
{
	public string szID;
	public string szINFOMSG;
	
	public R_ADMIN_DISCONNECT(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		szINFOMSG = PKMAKER.get_String(bBuffer);
	}
	~R_ADMIN_DISCONNECT()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szINFOMSG = string.Empty;
	}
};

/// <summary>
/// Has no fields: the constructor reads nothing from bBuffer, so the only information this message
/// carries is that it arrived.
/// </summary>
public class R_CONNECTED
{
	public R_CONNECTED(ByteBuffer[] bBuffer)
	{
	}
	~R_CONNECTED()
	{
	}
	public void clear()
	{
	}
};

/// <summary>
/// The constructor leaves every field at its default (null strings, zero ints), unlike
/// S_ROOMCREATE, so the caller fills them in before calling send.
/// </summary>
public class S_CONNECTREQUEST
{
	public string szID;
	public string szPWD;
	public int nCHANNELNO;
	public int nVERSION;
	public int nOSTYPE;
	public int loginKind;
	public int isBot;
	public S_CONNECTREQUEST()
	{
	}
	public void send()
	{
		// Body layout is two strings, two Int32 values, then three single-byte fields; nOSTYPE,
		// loginKind and isBot are held as int but written with make_Byte.
		ByteBuffer bCreator = new ByteBuffer();
		
		PKMAKER.make_String(bCreator,szID);
		PKMAKER.make_String(bCreator,szPWD);
		PKMAKER.make_Int32(bCreator,nCHANNELNO);
		PKMAKER.make_Int32(bCreator,nVERSION);
		PKMAKER.make_Byte(bCreator,nOSTYPE);
		PKMAKER.make_Byte(bCreator,loginKind);
		PKMAKER.make_Byte(bCreator,isBot);
		
		// Sent under packet id 3002; the length argument is _nAddPos as it stands after the last
		// make_ call, alongside the whole backing array.
		GameSocket.WritePacket(3002,bCreator.array(),bCreator._nAddPos);

	}
};

/// <summary>
/// The user record comes first, and stUSERINFO.set consumes its own fields from bBuffer before the
/// IP string, the Int32 channel number, the channel level byte and the channel name are read.
/// </summary>
public class R_CONNECTREQUEST
{
	public stUSERINFO stINFO;
	public string szUSERIP;
	public int nCHNO;
	public int nCHLV;
	public string szCHNNAME;
	public R_CONNECTREQUEST(ByteBuffer[] bBuffer)
	{	
		stINFO =  new stUSERINFO();
		stINFO.set(bBuffer);
		szUSERIP = PKMAKER.get_String(bBuffer);
		nCHNO = PKMAKER.get_Int32(bBuffer);
		nCHLV = PKMAKER.get_Byte(bBuffer);
		szCHNNAME = PKMAKER.get_String(bBuffer);
	}
	~R_CONNECTREQUEST()
	{
	}
	/// <summary>
	/// Resets the scalar fields only; stINFO keeps the values it was given.
	/// </summary>
	public void clear()
	{
		szUSERIP = string.Empty;
		nCHNO = 0;
		nCHLV = 0;
		szCHNNAME = string.Empty;
	}
};

/// <summary>
/// Error replies like this one carry a single string as their whole body.
/// </summary>
public class R_CONNECTREQUESTERROR
{
	public string szERRMSG;
	public R_CONNECTREQUESTERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_CONNECTREQUESTERROR()
	{
	}
	public void clear()
	{
		szERRMSG = string.Empty;
	}
};

/// <summary>
/// Sends packet 3005 with nothing written into the body, so the id alone is the message.
/// </summary>
public class S_DISCONNECTED
{

	public S_DISCONNECTED()
	{
	}
	public void send()
	{
		ByteBuffer bCreator = new ByteBuffer();
		
		GameSocket.WritePacket(3005,bCreator.array(),bCreator._nAddPos);
	}
	~S_DISCONNECTED()
	{
	}
	public void clear()
	{
	}
};

/// <summary>
/// Sends packet 3006 with nothing written into the body.
/// </summary>
public class S_PING
{

	public S_PING()
	{
	}
	public void send()
	{
		ByteBuffer bCreator = new ByteBuffer();
		
		GameSocket.WritePacket(3006,bCreator.array(),bCreator._nAddPos);
	}
	~S_PING()
	{
	}
	public void clear()
	{
	}
};

/// <summary>
/// The constructor reads nothing, so a received ping has no payload to inspect.
/// </summary>
public class R_PING
{
	public R_PING(ByteBuffer[] bBuffer)
	{
	}
	~R_PING()
	{
	}
	public void clear()
	{
	}
};

/// <summary>
/// Reads an Int32 count, then that many stGAMEROOMINFO records one after another; a count of 2
/// consumes the count plus two full room records, while 0 or a negative count reads nothing more
/// and leaves lROOMS empty.
/// </summary>
public class R_ROOMLIST
{
	public List<stGAMEROOMINFO> lROOMS;
	
	public R_ROOMLIST(ByteBuffer[] bBuffer)
	{
		int cnt = 0 ;
		
		lROOMS =  new List<stGAMEROOMINFO>();
		
		cnt = PKMAKER.get_Int32(bBuffer);
		for ( var i = 0 ; i < cnt ; i++ )
		{
			stGAMEROOMINFO stTemp = new stGAMEROOMINFO();
			stTemp.set(bBuffer);
			lROOMS.Add(stTemp);
		}
	}
	~R_ROOMLIST()
	{
	}
	/// <summary>
	/// Calls clear on each room record, then empties the list.
	/// </summary>
	public void clear()
	{
		for ( var i = 0 ; i < lROOMS.Count ; i++ )
		{
			stGAMEROOMINFO stTemp = lROOMS[i];
			stTemp.clear();
		}

		lROOMS.Clear();
	}
};

/// <summary>
/// Uses the same wire layout as R_ROOMLIST (a count, then room records); only the class differs.
/// </summary>
public class R_ADDROOMLIST
{
	public List<stGAMEROOMINFO> lROOMS;
	
	public R_ADDROOMLIST(ByteBuffer[] bBuffer)
	{
		int cnt = 0 ;
		
		lROOMS =  new List<stGAMEROOMINFO>();
		
		cnt = PKMAKER.get_Int32(bBuffer);
		for ( var i = 0 ; i < cnt ; i++ )
		{
			stGAMEROOMINFO stTemp = new stGAMEROOMINFO();
			stTemp.set(bBuffer);
			lROOMS.Add(stTemp);
		}
	}
	~R_ADDROOMLIST()
	{
	}
	public void clear()
	{
		for ( var i = 0 ; i < lROOMS.Count ; i++ )
		{
			stGAMEROOMINFO stTemp = lROOMS[i];
			stTemp.clear();
		}

		lROOMS.Clear();
	}
};

/// <summary>
/// The constructor sets every field to empty or zero, so send writes defined values even for fields
/// the caller leaves alone.
/// </summary>
public class S_ROOMCREATE
{
	public string szNAME;
	public string szPWD;
	public int nMAX;
	public int nRULE1;
	public int nRULE2;
	public int nRULE3;
	public int nRULE4;
	public int nRULE5;
	public long nPANMONEY;
	public S_ROOMCREATE()
	{
		szNAME = string.Empty;
		szPWD = string.Empty;
		nMAX = 0;
		nRULE1 = 0;
		nRULE2 = 0;
		nRULE3 = 0;
		nRULE4 = 0;
		nRULE5 = 0;
		nPANMONEY = 0;
	}
	public void send()
	{
		// Layout is the name and password strings, then six byte fields (nMAX, then nRULE1 through
		// nRULE5), then nPANMONEY as Int64.
		ByteBuffer bCreator = new ByteBuffer();
		
		PKMAKER.make_String(bCreator,szNAME);
		PKMAKER.make_String(bCreator,szPWD);
		PKMAKER.make_Byte(bCreator,nMAX);
		PKMAKER.make_Byte(bCreator,nRULE1);
		PKMAKER.make_Byte(bCreator,nRULE2);
		PKMAKER.make_Byte(bCreator,nRULE3);
		PKMAKER.make_Byte(bCreator,nRULE4);
		PKMAKER.make_Byte(bCreator,nRULE5);
		PKMAKER.make_Int64(bCreator,nPANMONEY);
		
		// Packet id 3010.
		GameSocket.WritePacket(3010,bCreator.array(),bCreator._nAddPos);
	}
	~S_ROOMCREATE()
	{
	}
	public void clear()
	{
		szNAME = string.Empty;
		szPWD = string.Empty;
		nMAX = 0;
		nRULE1 = 0;
		nRULE2 = 0;
		nRULE3 = 0;
		nRULE4 = 0;
		nRULE5 = 0;
		nPANMONEY = 0;
	}
};

public class R_ROOMCREATEERROR
{
	public string szERRMSG;
	public R_ROOMCREATEERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_ROOMCREATEERROR()
	{
	}
	public void clear()
	{
		szERRMSG = string.Empty;
	}
};

/// <summary>
/// Holds one room record, read with the same stGAMEROOMINFO.set that the list messages use.
/// </summary>
public class R_ROOMONEINSERT
{
	public stGAMEROOMINFO stROOM;
	public R_ROOMONEINSERT(ByteBuffer[] bBuffer)
	{
		stROOM =  new stGAMEROOMINFO();
		stROOM.set(bBuffer);
	}
	~R_ROOMONEINSERT()
	{
	}
	public void clear()
	{
		stROOM.clear();
	}
};

/// <summary>
/// Carries only a room number, read as an Int32.
/// </summary>
public class R_ROOMONEDELETE
{
	public int nNO;
	public R_ROOMONEDELETE(ByteBuffer[] bBuffer)
	{
		nNO = PKMAKER.get_Int32(bBuffer);
	}
	~R_ROOMONEDELETE()
	{
	}
	public void clear()
	{
		nNO = 0;
	}
};

/// <summary>
/// Holds one room record, with the same layout as R_ROOMONEINSERT.
/// </summary>
public class R_ROOMMOD
{
	public stGAMEROOMINFO stROOM;
	public R_ROOMMOD(ByteBuffer[] bBuffer)
	{
		stROOM =  new stGAMEROOMINFO();
		stROOM.set(bBuffer);
	}
	~R_ROOMMOD()
	{
	}
	public void clear()
	{
		stROOM.clear();
	}
};

public class R_ROOMINVITE
{
	public stUSERINFO stUSER;
	public string szCHANNELNAME;
	public int nROOMNO;
	public string szPWD;
	public string szNAME;
	public long nPANMONEY;
	public long nMIN_LIMIT;
	public long nMAX_LIMIT;
	public int nRULE1;
	public int nRULE2;
	public int nRULE3;
	public int nRULE4;
	public int nRULE5;
	/// <summary>
	/// Read order is the user record, channel name, room number (Int32), password, room name, three
	/// Int64 amounts, then five rule bytes; here the rules come after the amounts, whereas
	/// S_ROOMCREATE writes its amount after its rules.
	/// </summary>
	public R_ROOMINVITE(ByteBuffer[] bBuffer)
	{
		stUSER =  new stUSERINFO();
		stUSER.set(bBuffer);
		szCHANNELNAME = PKMAKER.get_String(bBuffer);
		nROOMNO = PKMAKER.get_Int32(bBuffer);
		szPWD = PKMAKER.get_String(bBuffer);
		szNAME = PKMAKER.get_String(bBuffer);
		nPANMONEY = PKMAKER.get_Int64(bBuffer);
		nMIN_LIMIT = PKMAKER.get_Int64(bBuffer);
		nMAX_LIMIT = PKMAKER.get_Int64(bBuffer);
		nRULE1 = PKMAKER.get_Byte(bBuffer);
		nRULE2 = PKMAKER.get_Byte(bBuffer);
		nRULE3 = PKMAKER.get_Byte(bBuffer);
		nRULE4 = PKMAKER.get_Byte(bBuffer);
		nRULE5 = PKMAKER.get_Byte(bBuffer);
	}
	~R_ROOMINVITE()
	{
	}
	/// <summary>
	/// Resets everything except stUSER.
	/// </summary>
	public void clear()
	{
		szCHANNELNAME = string.Empty;
		nROOMNO = 0;
		szPWD = string.Empty;
		szNAME = string.Empty;
		nPANMONEY = 0;
		nMIN_LIMIT = 0;
		nMAX_LIMIT = 0;
		nRULE1 = 0;
		nRULE2 = 0;
		nRULE3 = 0;
		nRULE4 = 0;
		nRULE5 = 0;
	}
};

/// <summary>
/// Sends a single string, szID, as packet 3016.
/// </summary>
public class S_USERINFOREQUEST
{
	public string szID;
	public S_USERINFOREQUEST()
	{
		szID = string.Empty;
	}
	public void send()
	{
		ByteBuffer bCreator = new ByteBuffer();
		
		PKMAKER.make_String(bCreator,szID);
		
		GameSocket.WritePacket(3016,bCreator.array(),bCreator._nAddPos);
	}
	~S_USERINFOREQUEST()
	{
	}
	public void clear()
	{
		szID = string.Empty;
	}
};

public class R_USERINFOREQUEST
{
	public stUSERINFO stUSER;
	public R_USERINFOREQUEST(ByteBuffer[] bBuffer)
	{
		stUSER =  new stUSERINFO();
		stUSER.set(bBuffer);
	}
	~R_USERINFOREQUEST()
	{
	}
	public void clear()
	{
	}
};

public class R_USERINFOREQUESTERROR
{
	public string szERRMSG;
	public R_USERINFOREQUESTERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_USERINFOREQUESTERROR()
	{
	}
	public void clear()
	{
		szERRMSG = string.Empty;
	}
};

/// <summary>
/// Sends packet 3019 with nothing written into the body.
/// </summary>
public class S_USERINFOREFRESH
{

	public S_USERINFOREFRESH()
	{
	}
	public void send()
	{
		ByteBuffer bCreator = new ByteBuffer();
		
		GameSocket.WritePacket(3019,bCreator.array(),bCreator._nAddPos);
	}
	~S_USERINFOREFRESH()
	{
	}
	public void clear()
	{
	}
};

public class R_USERINFOMOD
{
	public stUSERINFO stUSER;
	public R_USERINFOMOD(ByteBuffer[] bBuffer)
	{
		stUSER =  new stUSERINFO();
		stUSER.set(bBuffer);
	}
	~R_USERINFOMOD()
	{
	}
	public void clear()
	{
	}
};

/// <summary>
/// nINVITE is written as one byte under packet 3021.
/// </summary>
public class S_INVITESETUP
{
	public int  nINVITE;
	public S_INVITESETUP()
	{
		nINVITE = 0;
	}
	public void send()
	{
		ByteBuffer bCreator = new ByteBuffer();
		
		PKMAKER.make_Byte(bCreator,nINVITE);
		
		GameSocket.WritePacket(3021,bCreator.array(),bCreator._nAddPos);
	}
	~S_INVITESETUP()
	{
	}
	public void clear()
	{
		nINVITE = 0;
	}
};

/// <summary>
/// Reads an Int32 count, then that many stANTE_INFO records; a count of zero or below leaves lANTE
/// empty.
/// </summary>
public class R_ANTE
{
	public List<stANTE_INFO> lANTE;
	
	public R_ANTE(ByteBuffer[] bBuffer)
	{
		int cnt = 0 ;
		
		lANTE =  new List<stANTE_INFO>();
		
		cnt = PKMAKER.get_Int32(bBuffer);
		for ( var i = 0 ; i < cnt ; i++ )
		{
			stANTE_INFO stTemp = new stANTE_INFO();
			stTemp.set(bBuffer);
			lANTE.Add(stTemp);
		}
	}
	~R_ANTE()
	{
	}
	public void clear()
	{
		for ( var i = 0 ; i < lANTE.Count ; i++ )
		{
			stANTE_INFO stTemp = lANTE[i];
			stTemp.clear();
		}

		lANTE.Clear();
	}
};

public class R_MSGPOPUP
{
	public string szCMSG;
	public R_MSGPOPUP(ByteBuffer[] bBuffer)
	{
		szCMSG = PKMAKER.get_String(bBuffer);
	}
	~R_MSGPOPUP()
	{
	}
	public void clear()
	{
		szCMSG = string.Empty;
	}
};

/// <summary>
/// Reads two strings: the message first, then szURL.
/// </summary>
public class R_UPDATE
{
	public string szCMSG;
	public string szURL;
	public R_UPDATE(ByteBuffer[] bBuffer)
	{
		szCMSG = PKMAKER.get_String(bBuffer);
		szURL = PKMAKER.get_String(bBuffer);
	}
	~R_UPDATE()
	{
	}
	public void clear()
	{
		szCMSG = string.Empty;
		szURL = string.Empty;
	}
};

/// <summary>
/// Reads the message string, the host string, then the port and channel number as two Int32 values,
/// in that order.
/// </summary>
public class R_GOTO_INFO
{
	public string szCMSG;
	public string szIP;
	public int nPORT;
	public int nCHNO;
	public R_GOTO_INFO(ByteBuffer[] bBuffer)
	{
		szCMSG = PKMAKER.get_String(bBuffer);
		szIP = PKMAKER.get_String(bBuffer);
		nPORT = PKMAKER.get_Int32(bBuffer);
		nCHNO = PKMAKER.get_Int32(bBuffer);
	}
	~R_GOTO_INFO()
	{
	}
	public void clear()
	{
		szCMSG = string.Empty;
		szIP = string.Empty;
		nPORT = 0;
		nCHNO = 0;
	}
};

/// <summary>
/// Holds six byte fields, which set reads and get writes in the same order, so passing get's output
/// to set restores the same values.
/// </summary>
public class stCHANGE_INFO
{
	public int nMORNING;
	public int nMORNING_CNT;
	public int nNOON;
	public int nNOON_CNT;
	public int nEVENING;
	public int nEVENING_CNT;
	public stCHANGE_INFO()
	{
		nMORNING = 0;
		nMORNING_CNT = 0;
		nNOON = 0;
		nNOON_CNT = 0;
		nEVENING = 0;
		nEVENING_CNT = 0;
	}
	~stCHANGE_INFO() 
	{ 
	} 
	public void set(ByteBuffer[] bBuffer) 
	{ 
		nMORNING = PKMAKER.get_Byte(bBuffer); 
		nMORNING_CNT = PKMAKER.get_Byte(bBuffer); 
		nNOON = PKMAKER.get_Byte(bBuffer); 
		nNOON_CNT = PKMAKER.get_Byte(bBuffer); 
		nEVENING = PKMAKER.get_Byte(bBuffer); 
		nEVENING_CNT = PKMAKER.get_Byte(bBuffer); 
	} 
	public void get(ByteBuffer bBuffer) 
	{ 
		PKMAKER.make_Byte(bBuffer,nMORNING); 
		PKMAKER.make_Byte(bBuffer,nMORNING_CNT); 
		PKMAKER.make_Byte(bBuffer,nNOON); 
		PKMAKER.make_Byte(bBuffer,nNOON_CNT); 
		PKMAKER.make_Byte(bBuffer,nEVENING); 
		PKMAKER.make_Byte(bBuffer,nEVENING_CNT); 
	}
	public void clear() 
	{ 
		nMORNING = 0; 
		nMORNING_CNT = 0; 
		nNOON = 0; 
		nNOON_CNT = 0; 
		nEVENING = 0; 
		nEVENING_CNT = 0; 
	} 
}; 

/// <summary>
/// Each card takes three bytes on the wire: number, kind, then nJOKBO.
/// </summary>
public class stCARDINFO
{
	public int nCARDNUM;
	public int nCARDKIND;
	public int nJOKBO;
	public stCARDINFO()
	{
		nCARDNUM = 0;
		nCARDKIND = 0;
		nJOKBO = 0;
	}
	~stCARDINFO() 
	{ 
	} 
	public void set(ByteBuffer[] bBuffer) 
	{ 
		nCARDNUM = PKMAKER.get_Byte(bBuffer); 
		nCARDKIND = PKMAKER.get_Byte(bBuffer); 
		nJOKBO = PKMAKER.get_Byte(bBuffer); 
	} 
	public void get(ByteBuffer bBuffer) 
	{ 
		PKMAKER.make_Byte(bBuffer,nCARDNUM); 
		PKMAKER.make_Byte(bBuffer,nCARDKIND); 
		PKMAKER.make_Byte(bBuffer,nJOKBO); 
	}
	public void clear() 
	{ 
		nCARDNUM = 0; 
		nCARDKIND = 0; 
		nJOKBO = 0; 
	} 
}; 

/// <summary>
/// One player's hand: a stUSERID, a byte for nLIVE, a string, a byte index, then a count-prefixed
/// list of cards.
/// </summary>
public class stDIVIDCARD
{
	public stUSERID stUSER;
	public int nLIVE;
	public string szJOKBO;
	public int nJOKBO_IDX;
	public List<stCARDINFO> lUSERCARDINFO;
	public stDIVIDCARD()
	{
		stUSER =  new stUSERID();
		nLIVE = 0;
		szJOKBO = string.Empty;
		nJOKBO_IDX = 0;
		lUSERCARDINFO =  new List<stCARDINFO>();
	}
	~stDIVIDCARD() 
	{ 
	} 
	/// <summary>
	/// Cards are added to whatever lUSERCARDINFO already holds, so an instance that is reused must
	/// be cleared first or it keeps the earlier cards.
	/// </summary>
	public void set(ByteBuffer[] bBuffer) 
	{ 
		stUSER.set(bBuffer); 
		nLIVE = PKMAKER.get_Byte(bBuffer); 
		szJOKBO = PKMAKER.get_String(bBuffer); 
		nJOKBO_IDX = PKMAKER.get_Byte(bBuffer); 
		
		int cnt = 0 ; 
		
		cnt = PKMAKER.get_Int32(bBuffer); 
		for ( var i = 0 ; i < cnt ; i++ ) 
		{ 
			stCARDINFO stTemp = new stCARDINFO(); 
			stTemp.set(bBuffer); 
			lUSERCARDINFO.Add(stTemp); 
		} 
	} 
	/// <summary>
	/// Mirrors set, and the count written is the list's current size. For two cards this writes the
	/// stUSERID fields, one byte, the string, one byte, Int32 2, then six card bytes.
	/// </summary>
	public void get(ByteBuffer bBuffer) 
	{ 
		stUSER.get(bBuffer); 
		PKMAKER.make_Byte(bBuffer,nLIVE); 
		PKMAKER.make_String(bBuffer,szJOKBO); 
		PKMAKER.make_Byte(bBuffer,nJOKBO_IDX); 
		
		var cnt = lUSERCARDINFO.Count; 
		PKMAKER.make_Int32(bBuffer,cnt); 
		for ( var i = 0 ; i < cnt ; i++ ) 
		{ 
			stCARDINFO stTemp = lUSERCARDINFO[i]; 
			stTemp.get(bBuffer); 
		} 
	}
	public void clear() 
	{ 
		stUSER.clear(); 
		nLIVE = 0; 
		szJOKBO = string.Empty; 
		nJOKBO_IDX = 0; 
		
		for ( var i = 0 ; i < lUSERCARDINFO.Count ; i++ ) 
		{ 
			stCARDINFO stTemp = lUSERCARDINFO[i]; 
			stTemp.clear(); 
		} 
		
		lUSERCARDINFO.Clear(); 
	} 
}; 

/// <summary>
/// A count-prefixed list of stDIVIDCARD, each of which carries its own count-prefixed cards, so
/// both set and get nest two levels deep; set adds to the existing list rather than replacing it.
/// </summary>
public class stALL_USER_CARD
{
	public List<stDIVIDCARD> lDIVIDUSERCARD;
	public stALL_USER_CARD()
	{
		lDIVIDUSERCARD =  new List<stDIVIDCARD>();
	}
	~stALL_USER_CARD() 
	{ 
	} 
	public void set(ByteBuffer[] bBuffer) 
	{ 
		int cnt = 0 ; 
		
		cnt = PKMAKER.get_Int32(bBuffer); 
		for ( var i = 0 ; i < cnt ; i++ ) 
		{ 
			stDIVIDCARD stTemp = new stDIVIDCARD(); 
			stTemp.set(bBuffer); 
			lDIVIDUSERCARD.Add(stTemp); 
		} 
	} 
	public void get(ByteBuffer bBuffer) 
	{ 
		var cnt = lDIVIDUSERCARD.Count; 
		PKMAKER.make_Int32(bBuffer,cnt); 
		for ( var i = 0 ; i < cnt ; i++ ) 
		{ 
			stDIVIDCARD stTemp = lDIVIDUSERCARD[i]; 
			stTemp.get(bBuffer); 
		} 
	}
	public void clear() 
	{ 
		for ( var i = 0 ; i < lDIVIDUSERCARD.Count ; i++ ) 
		{ 
			stDIVIDCARD stTemp = lDIVIDUSERCARD[i]; 
			stTemp.clear(); 
		} 
		
		lDIVIDUSERCARD.Clear(); 
	} 
}; 

/// <summary>
/// A player's bet: a stUSERID, two Int64 amounts and a one-byte nRACE_CNT.
/// </summary>
public class stUSERBET
{
	public stUSERID stUSER;
	public long nBET;
	public long nRACE;
	public int nRACE_CNT;
	public stUSERBET()
	{
		stUSER =  new stUSERID();
		nBET = 0;
		nRACE = 0;
		nRACE_CNT = 0;
	}
	~stUSERBET() 
	{ 
	} 
	public void set(ByteBuffer[] bBuffer) 
	{ 
		stUSER.set(bBuffer); 
		nBET = PKMAKER.get_Int64(bBuffer); 
		nRACE = PKMAKER.get_Int64(bBuffer); 
		nRACE_CNT = PKMAKER.get_Byte(bBuffer); 
	} 
	public void get(ByteBuffer bBuffer) 
	{ 
		stUSER.get(bBuffer); 
		PKMAKER.make_Int64(bBuffer,nBET); 
		PKMAKER.make_Int64(bBuffer,nRACE); 
		PKMAKER.make_Byte(bBuffer,nRACE_CNT); 
	}
	public void clear() 
	{ 
		stUSER.clear(); 
		nBET = 0; 
		nRACE = 0; 
		nRACE_CNT = 0; 
	} 
}; 

/// <summary>
/// Reads two Int64 totals, the stCURRENT id, the check byte, then a stUSERBET that carries its own
/// stUSERID; both nested ids are consumed in place, in this order.
/// </summary>
public class stBETINFO
{
	public long nTOTAL;
	public long nBET;
	public stUSERID stCURRENT;
	public int nCHECK;
	public stUSERBET stBET;
	public stBETINFO()
	{
		nTOTAL = 0;
		nBET = 0;
		stCURRENT =  new stUSERID();
		nCHECK = 0;
		stBET =  new stUSERBET();
	}
	~stBETINFO() 
	{ 
	} 
	public void set(ByteBuffer[] bBuffer) 
	{ 
		nTOTAL = PKMAKER.get_Int64(bBuffer); 
		nBET = PKMAKER.get_Int64(bBuffer); 
		stCURRENT.set(bBuffer); 
		nCHECK = PKMAKER.get_Byte(bBuffer); 
		stBET.set(bBuffer); 
	} 
	public void get(ByteBuffer bBuffer) 
	{ 
		PKMAKER.make_Int64(bBuffer,nTOTAL); 
		PKMAKER.make_Int64(bBuffer,nBET); 
		stCURRENT.get(bBuffer); 
		PKMAKER.make_Byte(bBuffer,nCHECK); 
		stBET.get(bBuffer); 
	} 
	public void clear() 
	{ 
		nTOTAL = 0; 
		nBET = 0; 
		stCURRENT.clear(); 
		nCHECK = 0; 
		stBET.clear(); 
	} 
}; 

/// <summary>
/// Per-player result: an id, three Int64 amounts (bet, side, result) and a rank byte.
/// </summary>
public class stRESULT_INFO
{
	public stUSERID stUSER;
	public long nBET;
	public long nSIDE;
	public long nRESULT;
	public int nRANK;
	public stRESULT_INFO()
	{
		stUSER =  new stUSERID();
		nBET = 0;
		nSIDE = 0;
		nRESULT = 0;
		nRANK = 0;
	}
	~stRESULT_INFO() 
	{ 
	} 
	public void set(ByteBuffer[] bBuffer) 
	{ 
		stUSER.set(bBuffer); 
		nBET = PKMAKER.get_Int64(bBuffer); 
		nSIDE = PKMAKER.get_Int64(bBuffer); 
		nRESULT = PKMAKER.get_Int64(bBuffer); 
		nRANK = PKMAKER.get_Byte(bBuffer); 
	} 
	public void get(ByteBuffer bBuffer) 
	{ 
		stUSER.get(bBuffer); 
		PKMAKER.make_Int64(bBuffer,nBET); 
		PKMAKER.make_Int64(bBuffer,nSIDE); 
		PKMAKER.make_Int64(bBuffer,nRESULT); 
		PKMAKER.make_Byte(bBuffer,nRANK); 
	}
	public void clear() 
	{ 
		stUSER.clear(); 
		nBET = 0; 
		nSIDE = 0; 
		nRESULT = 0; 
		nRANK = 0; 
	} 
}; 

/// <summary>
/// Layout is the stUSERID, three flag bytes, two Int64 amounts, a one-byte nRACE_CNT, the six
/// stCHANGE_INFO bytes, then count-prefixed cards; like stDIVIDCARD.set, set adds cards to the
/// existing list.
/// </summary>
public class stUSERSTATE
{
	public stUSERID stUSER;
	public int nDIS;
	public int nLIVE;
	public int nEXIT;
	public long nBET;
	public long nRACE;
	public int nRACE_CNT;
	public stCHANGE_INFO stCARD_CNT;
	public List<stCARDINFO> lUSERCARDINFO;
	public stUSERSTATE()
	{
		stUSER =  new stUSERID();
		nDIS = 0;
		nLIVE = 0;
		nEXIT = 0;
		nBET = 0;
		nRACE = 0;
		nRACE_CNT = 0;
		stCARD_CNT =  new stCHANGE_INFO();
		lUSERCARDINFO =  new List<stCARDINFO>();
	}
	~stUSERSTATE() 
	{ 
	} 
	public void set(ByteBuffer[] bBuffer) 
	{ 
		stUSER.set(bBuffer); 
		nDIS = PKMAKER.get_Byte(bBuffer); 
		nLIVE = PKMAKER.get_Byte(bBuffer); 
		nEXIT = PKMAKER.get_Byte(bBuffer); 
		nBET = PKMAKER.get_Int64(bBuffer); 
		nRACE = PKMAKER.get_Int64(bBuffer); 
		nRACE_CNT = PKMAKER.get_Byte(bBuffer); 
		stCARD_CNT.set(bBuffer); 
		
		int cnt = 0 ; 
		
		cnt = PKMAKER.get_Int32(bBuffer); 
		for ( var i = 0 ; i < cnt ; i++ ) 
		{ 
			stCARDINFO stTemp = new stCARDINFO(); 
			stTemp.set(bBuffer); 
			lUSERCARDINFO.Add(stTemp); 
		} 
	} 
	public void get(ByteBuffer bBuffer) 
	{ 
		stUSER.get(bBuffer); 
		PKMAKER.make_Byte(bBuffer,nDIS); 
		PKMAKER.make_Byte(bBuffer,nLIVE); 
		PKMAKER.make_Byte(bBuffer,nEXIT); 
		PKMAKER.make_Int64(bBuffer,nBET); 
		PKMAKER.make_Int64(bBuffer,nRACE); 
		PKMAKER.make_Byte(bBuffer,nRACE_CNT); 
		stCARD_CNT.get(bBuffer); 
		
		var cnt = lUSERCARDINFO.Count; 
		PKMAKER.make_Int32(bBuffer,cnt); 
		for ( var i = 0 ; i < cnt ; i++ ) 
		{ 
			stCARDINFO stTemp = lUSERCARDINFO[i]; 
			stTemp.get(bBuffer); 
		} 
	}
	public void clear() 
	{ 
		stUSER.clear(); 
		nDIS = 0; 
		nLIVE = 0; 
		nEXIT = 0; 
		nBET = 0; 
		nRACE = 0; 
		nRACE_CNT = 0; 
		stCARD_CNT.clear(); 
		
		for ( var i = 0 ; i < lUSERCARDINFO.Count ; i++ ) 
		{ 
			stCARDINFO stTemp = lUSERCARDINFO[i]; 
			stTemp.clear(); 
		} 
		
		lUSERCARDINFO.Clear(); 
	} 
}; 

/// <summary>
/// Writes the session index as an Int32, then the password string, under packet 3501.
/// </summary>
public class S_INTOSESSION
{
	public int nSESSIONINDEX;
	public string szPWD;
	public S_INTOSESSION()
	{
		nSESSIONINDEX = 0;
		szPWD = string.Empty;
	}
	public void send()
	{
		ByteBuffer bCreator = new ByteBuffer();
		
		PKMAKER.make_Int32(bCreator,nSESSIONINDEX);
		PKMAKER.make_String(bCreator,szPWD);
		
		GameSocket.WritePacket(3501,bCreator.array(),bCreator._nAddPos);
	}
	~S_INTOSESSION()
	{
	}
	public void clear()
	{
		nSESSIONINDEX = 0;
		szPWD = string.Empty;
	}
};

public class R_INTOSESSIONOK
{
	public int nNO;
	public string szNAME;
	public string szPWD;
	public int nCURCNT; 
	public int nMAXCNT;
	public int nCURVIEWPEOPLE;
	public int nMAXVIEWPEOPLE;
	public int nOPEN;
	public int nSERIAL;
	public int nCURGAMECNT;
	public int nRULE1;
	public int nRULE2;
	public int nRULE3;
	public int nRULE4;
	public int nRULE5;
	public long nMIN_LIMIT;
	public long nMAX_LIMIT;
	public long nPANMONEY;
	/// <summary>
	/// Field widths vary: nNO and nCURGAMECNT are Int32, the six counts and flags after the strings
	/// are bytes, the five rules are bytes, and the two limits and nPANMONEY are Int64. Reading any
	/// one of them at the wrong width misaligns every field after it.
	/// </summary>
	public R_INTOSESSIONOK(ByteBuffer[] bBuffer)
	{
		nNO = PKMAKER.get_Int32(bBuffer);
		szNAME = PKMAKER.get_String(bBuffer);
		szPWD = PKMAKER.get_String(bBuffer);
		nCURCNT = PKMAKER.get_Byte(bBuffer);
		nMAXCNT = PKMAKER.get_Byte(bBuffer);
		nCURVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);
		nMAXVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);
		nOPEN = PKMAKER.get_Byte(bBuffer);
		nSERIAL = PKMAKER.get_Byte(bBuffer);
		nCURGAMECNT = PKMAKER.get_Int32(bBuffer);
		nRULE1 = PKMAKER.get_Byte(bBuffer);
		nRULE2 = PKMAKER.get_Byte(bBuffer);
		nRULE3 = PKMAKER.get_Byte(bBuffer);
		nRULE4 = PKMAKER.get_Byte(bBuffer);
		nRULE5 = PKMAKER.get_Byte(bBuffer);
		nMIN_LIMIT = PKMAKER.get_Int64(bBuffer);
		nMAX_LIMIT = PKMAKER.get_Int64(bBuffer);
		nPANMONEY = PKMAKER.get_Int64(bBuffer);
	}
	~R_INTOSESSIONOK()
	{
	}
	public void clear()
	{
		nNO = 0;
		szNAME = string.Empty;
		szPWD = string.Empty;
		nCURCNT = 0; 
		nMAXCNT = 0;
		nCURVIEWPEOPLE = 0;
		nMAXVIEWPEOPLE = 0;
		nOPEN = 0;
		nSERIAL = 0;
		nCURGAMECNT = 0;
		nRULE1 = 0;
		nRULE2 = 0;
		nRULE3 = 0;
		nRULE4 = 0;
		nRULE5 = 0;
		nMIN_LIMIT = 0;
		nMAX_LIMIT = 0;
		nPANMONEY = 0;
	}
};

/// <summary>
/// Reads an Int32 count, then that many stSESSIONUSERINFO records into a new list.
/// </summary>
public class R_GAMEUSERLIST
{
	public List<stSESSIONUSERINFO> lUSERS;
	public R_GAMEUSERLIST(ByteBuffer[] bBuffer)
	{
		int cnt = 0 ;
		
		lUSERS =  new List<stSESSIONUSERINFO>();
		
		cnt = PKMAKER.get_Int32(bBuffer);
		for ( var i = 0 ; i < cnt ; i++ )
		{
			stSESSIONUSERINFO stTemp = new stSESSIONUSERINFO();
			stTemp.set(bBuffer);
			lUSERS.Add(stTemp);
		}
	}
	~R_GAMEUSERLIST()
	{
	}
	/// <summary>
	/// Empties the list without calling clear on each record.
	/// </summary>
	public void clear()
	{
		lUSERS.Clear();
	}
};

public class R_INTOSESSIONERROR
{
	public string szERRMSG;
	public R_INTOSESSIONERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_INTOSESSIONERROR()
	{
	}
	public void clear()
	{
		szERRMSG = string.Empty;
	}
};

/// <summary>
/// Holds one session user record, with the same layout as each entry in R_GAMEUSERLIST.
/// </summary>
public class R_OTHERPLAYERJOINED
{
	public stSESSIONUSERINFO stUSER;
	public R_OTHERPLAYERJOINED(ByteBuffer[] bBuffer)
	{
		stUSER =  new stSESSIONUSERINFO();
		stUSER.set(bBuffer);
	}
	~R_OTHERPLAYERJOINED()
	{
	}
	public void clear()
	{
	}
};

/// <summary>
/// Reads two ids: szOUTID first, then szHOSTID.
/// </summary>
public class R_OTHERPLAYERLEFT
{
	public string szOUTID;
	public string szHOSTID;
	public R_OTHERPLAYERLEFT(ByteBuffer[] bBuffer)
	{
		szOUTID = PKMAKER.get_String(bBuffer);
		szHOSTID = PKMAKER.get_String(bBuffer);
	}
	~R_OTHERPLAYERLEFT()
	{
	}
	public void clear()
	{
		szOUTID = string.Empty;
		szHOSTID = string.Empty;
	}
};

/// <summary>
/// Unlike the other senders it has no clear or finalizer, and its constructor leaves byGotoFlag at
/// zero until the caller sets it.
/// </summary>
public class S_OUTTOSESSION
{

	public int byGotoFlag;
	
	public S_OUTTOSESSION()
	{

	}
	public void send()
	{
		ByteBuffer bCreator = new ByteBuffer();
		
		// byGotoFlag is written with make_Int32, so it takes an Int32 slot on the wire under
		// packet 3507.
		PKMAKER.make_Int32(bCreator,byGotoFlag);
		
		GameSocket.WritePacket(3507,bCreator.array(),bCreator._nAddPos);
	}
};

/// <summary>
/// Error reply whose body is one string.
/// </summary>
public class R_OUTTOSESSIONERROR
{
	public string szERRMSG;
	public R_OUTTOSESSIONERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_OUTTOSESSIONERROR()
	{
	}
	public void clear()
	{
		szERRMSG = string.Empty;
	}
};
