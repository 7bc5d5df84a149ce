/*
 * Defines the packet classes for a client-server protocol, in two mirrored halves. Each S_ class
 * fills public fields, appends them to a new ByteBuffer through PKMAKER.make_ calls, and passes
 * the array with a PROTOCOL.SENDTYPE code to GameSocket.WritePacket. Each R_ class takes the
 * received ByteBuffer[] in its constructor and pulls its fields out with PKMAKER.get_ calls. The
 * order of those calls is the wire layout, so a sender and the reader for the same packet must
 * list fields identically. The nested records stGOLDITEM, stTRANSACTION and stBOX travel inside
 * larger packets, and lists of them are sent as an Int32 count followed by that many records. The
 * clear() methods put an instance back to its empty values so it can be refilled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Net.Sockets;

/// <summary>
/// One entry of the gold item list carried by R_INFO_GOLDITEM. set() parses it from received
/// buffers and get() appends it to an outgoing buffer, using the same field order in both. Because
/// of that, bytes written by get() and read back through set() give the same values.
/// </summary>
public class stGOLDITEM
{
	public string		szCODE;
	public int			nCASH;
	public int			nH_GOLD;
	public int			nL_GOLD;
	public int			nITEMTYPE;
	public string		szIMG_URL;
	public string		szITEMTYPE;
	public string		szTITLE1;
	public string		szTITLE2;
	public string		szTITLE3;
	public int			nEVENTMARK;

	public stGOLDITEM()
	{
		szCODE = string.Empty;
		nCASH = 0;
		nH_GOLD = 0;
		nL_GOLD = 0;
		nITEMTYPE = 0;

		szIMG_URL = string.Empty;
		szITEMTYPE = string.Empty;
		szTITLE1 = string.Empty;
		szTITLE2 = string.Empty;
		szTITLE3 = string.Empty;
		nEVENTMARK = 0;
	}

	~stGOLDITEM()
	{
	}

	/// <summary>
	/// Each PKMAKER.get_ call takes the next field from bBuffer, as the repeated calls on the same
	/// argument show, so the order of these statements is the record layout. Moving one read shifts
	/// every field after it. For example, swapping the nCASH and nH_GOLD reads would put each value
	/// in the other's field, and the reads after them would be unchanged only because both are
	/// Int32.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		szCODE = PKMAKER.get_String( bBuffer );
		nCASH = PKMAKER.get_Int32( bBuffer );
		nH_GOLD = PKMAKER.get_Int32( bBuffer );
		nL_GOLD = PKMAKER.get_Int32( bBuffer );
		// The item type is read with get_Byte and widened to int by the cast, unlike the three
		// Int32 fields before it. nEVENTMARK at the end is handled the same way.
		nITEMTYPE = ( int )PKMAKER.get_Byte( bBuffer );

		szIMG_URL = PKMAKER.get_String( bBuffer );
		szITEMTYPE = PKMAKER.get_String( bBuffer );
		szTITLE1 = PKMAKER.get_String( bBuffer );
		szTITLE2 = PKMAKER.get_String( bBuffer );
		szTITLE3 = PKMAKER.get_String( bBuffer );
		nEVENTMARK = ( int )PKMAKER.get_Byte( bBuffer );
	}

	/// <summary>
	/// Writes the fields in exactly the order set() reads them. A field added to or moved in one
	/// method has to be changed the same way in the other, or the two sides disagree on the layout.
	/// </summary>
	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_String( bBuffer, szCODE );
		PKMAKER.make_Int32( bBuffer, nCASH );
		PKMAKER.make_Int32( bBuffer, nH_GOLD );
		PKMAKER.make_Int32( bBuffer, nL_GOLD );
		PKMAKER.make_Byte( bBuffer, nITEMTYPE );

		PKMAKER.make_String( bBuffer, szIMG_URL );
		PKMAKER.make_String( bBuffer, szITEMTYPE );
		PKMAKER.make_String( bBuffer, szTITLE1 );
		PKMAKER.make_String( bBuffer, szTITLE2 );
		PKMAKER.make_String( bBuffer, szTITLE3 );
		PKMAKER.make_Byte( bBuffer, nEVENTMARK );
	}

	/// <summary>
	/// Restores the same values the constructor assigns, so a reused instance looks freshly built
	/// before set() fills it again.
	/// </summary>
	public void clear()
	{
		szCODE = string.Empty;
		nCASH = 0;
		nH_GOLD = 0;
		nL_GOLD = 0;
		nITEMTYPE = 0;

		szIMG_URL = string.Empty;
		szITEMTYPE = string.Empty;
		szTITLE1 = string.Empty;
		szTITLE2 = string.Empty;
		szTITLE3 = string.Empty;
		nEVENTMARK = 0;
	}
}

/// <summary>
/// A type byte followed by an ID string. It is parsed inside R_INFO_GOLDITEM and written by
/// S_INFO_SAVETRANSACTION through get(), so both directions share this one layout.
/// </summary>
public class stTRANSACTION
{
	public int			nTYPE;
	public string		szTRANSACTIONID;

	public stTRANSACTION()
	{
		nTYPE = 0;
		szTRANSACTIONID = string.Empty;
	}

	~stTRANSACTION()
	{
	}
	
	/// <summary>
	/// The type is read first as a byte and widened to int, then the ID string. get() below writes
	/// them in the same order.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		nTYPE = ( int )PKMAKER.get_Byte( bBuffer );
		szTRANSACTIONID = PKMAKER.get_String( bBuffer );
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_Byte( bBuffer, nTYPE );
		PKMAKER.make_String( bBuffer, szTRANSACTIONID );
	}
	
	public void clear()
	{
		nTYPE = 0;
		szTRANSACTIONID = string.Empty;
	}
}

/// <summary>
/// An index byte, an Int64 amount and a use byte. It makes up the entries of the lIN and lOUT lists
/// in R_INFO_MONEYBOX_INFO.
/// </summary>
public class stBOX
{
	public int	nIDX;
	public long	nMONEY;
	public int	nUSE;

	public stBOX()
	{
		nIDX = 0;
		nMONEY = 0;
		nUSE = 0;
	}

	~stBOX()
	{
	}

	/// <summary>
	/// The two byte fields surround the Int64 amount, so the amount starts one field into the
	/// record.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		nIDX = ( int )PKMAKER.get_Byte( bBuffer );
		nMONEY = PKMAKER.get_Int64( bBuffer );
		nUSE = ( int )PKMAKER.get_Byte( bBuffer );
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_Byte( bBuffer, nIDX );
		PKMAKER.make_Int64( bBuffer, nMONEY );
		PKMAKER.make_Byte( bBuffer, nUSE );
	}

	public void clear()
	{
		nIDX = 0;
		nMONEY = 0;
		nUSE = 0;
	}
}

// PK_T_INFO_CONNECTED
public class R_INFO_CONNECTED
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	/// <summary>
	/// The packet has no body, so the constructor reads nothing from bBuffer.
	/// </summary>
	public R_INFO_CONNECTED( ByteBuffer[] bBuffer )
	{
	}

	~R_INFO_CONNECTED()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_CONNECTREQUEST
public class S_INFO_CONNECTREQUEST
{	// Header Length is 12 + Body Length is 50 = Total 62 bytes
	public string		szID;										// [size is 20]
	public string		szPWD;									// [size is 41]
	public int			nCHANNELNO;
	public int			nVERSION;
	public int			nOSTYPE;
	public string		szGCODE;								// [size is 11] "1_2" "gameCode_gameRoomLevel"
	public int			loginKind;
	public int			isBot; //- 1: 비밀번호 암호화 방식, 2:인터넷방의 UUID 방식, 3:네트워크방의 DeviceID , 100~:공통 추천코드(입력 시에만 추가해서 보냄)
									
	/// <summary>
	/// The constructor assigns nothing, so the strings start null and the ints start at 0. A caller
	/// should set every field before send().
	/// </summary>
	public S_INFO_CONNECTREQUEST()
	{
	}

	/// <summary>
	/// The body is two strings, two Int32 values, the OS type, the game code string and then
	/// loginKind and isBot, which are both written with make_Byte.
	/// </summary>
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();
		PKMAKER.make_String( bBuffer, szID );
		PKMAKER.make_String( bBuffer, szPWD );
		PKMAKER.make_Int32( bBuffer, nCHANNELNO );
		PKMAKER.make_Int32( bBuffer, nVERSION );
		PKMAKER.make_Byte( bBuffer, nOSTYPE );
		PKMAKER.make_String( bBuffer, szGCODE );
		PKMAKER.make_Byte( bBuffer, loginKind );
        PKMAKER.make_Byte( bBuffer, isBot);

		// _nAddPos is read after every make_ call, so the count passed with the array covers all
		// fields appended above.
		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_CONNECTREQUEST, bBuffer.array(), bBuffer._nAddPos );
	}
}

// PK_T_INFO_CONNECTREQUEST
public class R_INFO_CONNECTREQUEST
{	// Header Length is 12 + Body Length is 50 = Total 62 bytes
	public string		szID;										// [size is 20]
	public long			nMONEY;										//
	public string		szPOPUPMSG;									// [size is 128]
	public long			nCASH;										//

	/// <summary>
	/// Reads the ID, an Int64 money value, the popup text and an Int64 cash value, in that order.
	/// </summary>
	public R_INFO_CONNECTREQUEST( ByteBuffer[] bBuffer )
	{
		szID = PKMAKER.get_String( bBuffer );
		nMONEY = PKMAKER.get_Int64( bBuffer );
		szPOPUPMSG = PKMAKER.get_String( bBuffer );
		nCASH = PKMAKER.get_Int64( bBuffer );
	}

	~R_INFO_CONNECTREQUEST()
	{
	}

	public void clear()
	{
		szID = string.Empty;
		nMONEY = 0;
		szPOPUPMSG = string.Empty;
		nCASH = 0;
	}
}

// PK_T_INFO_CONNECTREQUESTERROR
public class R_INFO_CONNECTREQUESTERROR
{	// Header Length is 12 + Body Length is 20 = Total 32 bytes
	public string		szID;										// [size is 20]
	public string		szERRMSG;									// [size is 128]

	/// <summary>
	/// The ID string comes before the error message, and both are read as strings.
	/// </summary>
	public R_INFO_CONNECTREQUESTERROR( ByteBuffer[] bBuffer )
	{
		szID = PKMAKER.get_String( bBuffer );
		szERRMSG = PKMAKER.get_String( bBuffer );
	}

	~R_INFO_CONNECTREQUESTERROR()
	{
	}

	public void clear()
	{
		szID = string.Empty;
		szERRMSG = string.Empty;
	}
}

// PK_T_INFO_DISCONNECTED
public class S_INFO_DISCONNECTED
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes
	
	public S_INFO_DISCONNECTED()
	{
	}

	public void send()
	{
		// No fields are written, so the request is the type code alone.
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_DISCONNECTED, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_DISCONNECTED()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_PING
public class S_INFO_PING
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_INFO_PING()
	{
	}

	public void send()
	{
		// Like the other empty requests, it writes nothing to the buffer before handing it to
		// WritePacket.
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_PING, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_PING()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_PING
public class R_INFO_PING
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes
	
	public R_INFO_PING( ByteBuffer[] bBuffer )
	{
	}

	~R_INFO_PING()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_USERINFOREFRESH
public class S_INFO_USERINFOREFRESH
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_INFO_USERINFOREFRESH()
	{

	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_USERINFOREFRESH, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_USERINFOREFRESH()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_USERINFOMOD (PK_T_INFO_USERINFOMASTER + PK_T_INFO_USERINFOSLAVE)
public class R_INFO_USERINFOMOD
{	// Header Length is 12 + Body Length is 45 = Total 57 bytes
	public stUSERINFO	stUSER;										// [size is 45]

	/// <summary>
	/// The whole body is handed to stUSERINFO.set, which consumes the user record. This class reads
	/// nothing of its own.
	/// </summary>
	public R_INFO_USERINFOMOD( ByteBuffer[] bBuffer )
	{
		stUSER = new stUSERINFO();
		stUSER.set( bBuffer );
	}

	~R_INFO_USERINFOMOD()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_REQ_REFILLPOINT
public class S_INFO_REQ_REFILLPOINT
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_INFO_REQ_REFILLPOINT()
	{
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_REQ_REFILLPOINT, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_REQ_REFILLPOINT()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_REQ_MAINHOME
public class S_INFO_REQ_MAINHOME
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_INFO_REQ_MAINHOME()
	{
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();
		
		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_REQ_MAINHOME, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_REQ_MAINHOME()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_REFILLPOINT
public class R_INFO_REFILLPOINT
{	// Header Length is 12 + Body Length is 45 + 9 = Total 66 bytes
	public stUSERINFO	stUSER;										// [size is 45]
	public long			nREFILL;									// 
	public int			nREFILLCOUNT;								// 

	/// <summary>
	/// The user record is consumed first. The refill amount (Int64) and refill count (byte) come
	/// after it in the stream, so reading them before stUSER.set would take them from inside the
	/// user record.
	/// </summary>
	public R_INFO_REFILLPOINT( ByteBuffer[] bBuffer )
	{
		stUSER = new stUSERINFO();
		stUSER.set( bBuffer );
		nREFILL = PKMAKER.get_Int64( bBuffer );
		nREFILLCOUNT = ( int )PKMAKER.get_Byte( bBuffer );
	}

	~R_INFO_REFILLPOINT()
	{
	}

	/// <summary>
	/// Resets only the two scalar fields and leaves stUSER with its parsed values.
	/// </summary>
	public void clear()
	{
		nREFILL = 0;
		nREFILLCOUNT = 0;
	}
}

// PK_T_INFO_REFILLERROR
public class R_INFO_REFILLERROR
{	// Header Length is 12 + Body Length is 128 + 45= Total 185 bytes
	public string		szERRMSG;

	public R_INFO_REFILLERROR( ByteBuffer[] bBuffer )
	{
		szERRMSG = PKMAKER.get_String( bBuffer );
	}

	~R_INFO_REFILLERROR()
	{
	}

	public void clear()
	{
		szERRMSG = string.Empty;
	}
}

// PK_T_INFO_REFILLINFO
public class R_INFO_REFILLINFO
{	// Header Length is 12 + Body Length is 83 + 45= Total 140 bytes
	public int			nREFILLCOUNT;								// 
	public int			nUSEREFILLCOUNT;							// 
	public long			nREFILL;									// 
	public long			nLIMIT;										// 

	/// <summary>
	/// The two byte-sized counts come before the two Int64 values, so the first Int64 starts two
	/// fields into the body.
	/// </summary>
	public R_INFO_REFILLINFO( ByteBuffer[] bBuffer )
	{
		nREFILLCOUNT = ( int )PKMAKER.get_Byte( bBuffer );
		nUSEREFILLCOUNT = ( int )PKMAKER.get_Byte( bBuffer );
		nREFILL = PKMAKER.get_Int64( bBuffer );
		nLIMIT = PKMAKER.get_Int64( bBuffer );
	}

	~R_INFO_REFILLINFO()
	{
	}

	public void clear()
	{
		nREFILLCOUNT = 0;
		nUSEREFILLCOUNT = 0;
		nREFILL = 0;
		nLIMIT = 0;
	}
}

// PK_T_INFO_MSGPOPUP
public class R_INFO_MSGPOPUP
{	// Header Length is 12 + Body Length is 252 = Total 264 bytes
	public string		szCMSG;										// [size is 252]

	/// <summary>
	/// The whole body is one message string.
	/// </summary>
	public R_INFO_MSGPOPUP( ByteBuffer[] bBuffer )
	{
		szCMSG = PKMAKER.get_String( bBuffer );
	}

	~R_INFO_MSGPOPUP()
	{
	}

	public void clear()
	{
		szCMSG = string.Empty;
	}
}

// PK_T_INFO_UPDATE
public class R_INFO_UPDATE
{	// Header Length is 12 + Body Length is 252 = Total 264 bytes
	public string		szCMSG;										// [size is 252]

	public R_INFO_UPDATE( ByteBuffer[] bBuffer )
	{
		szCMSG = PKMAKER.get_String( bBuffer );
	}

	~R_INFO_UPDATE()
	{
	}

	public void clear()
	{
		szCMSG = string.Empty;
	}
}

// PK_T_INFO_REQ_CHANNELLST
public class S_INFO_REQ_CHANNELLST
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_INFO_REQ_CHANNELLST()
	{
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_REQ_CHANNELLST, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_REQ_CHANNELLST()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_GOLDITEM
public class R_INFO_GOLDITEM
{	// Header Length is 12 + Body Length is 4 + 227 + 4 + 25 = Total 272 bytes
	public List<stGOLDITEM>		lITEM;
	public List<stTRANSACTION>	lTRANSACTION;

	/// <summary>
	/// The body holds two count-prefixed lists. For example, an Int32 of 2 is followed by two gold
	/// item records, then an Int32 of 1 and one transaction record. A count of 0 or less leaves the
	/// list empty, because the loop body never runs.
	/// </summary>
	public R_INFO_GOLDITEM( ByteBuffer[] bBuffer )
	{
		int nCnt = 0;
	
		lITEM = new List<stGOLDITEM>();
		nCnt = PKMAKER.get_Int32( bBuffer );
		for( int i = 0; i < nCnt; i++ )
		{
			stGOLDITEM stITEM = new stGOLDITEM();

			stITEM.set( bBuffer );
			lITEM.Add( stITEM );
		}

		// The second count is read only after every item record has been consumed, so it must
		// directly follow the last item in the stream.
		nCnt = 0;
		lTRANSACTION = new List<stTRANSACTION>();
		nCnt = PKMAKER.get_Int32( bBuffer );
		for( int i = 0; i < nCnt; i++ )
		{
			stTRANSACTION stTRANSACTION = new stTRANSACTION();

			stTRANSACTION.set( bBuffer );
			lTRANSACTION.Add( stTRANSACTION );
		}
	}

	~R_INFO_GOLDITEM()
	{
	}

	/// <summary>
	/// Each element is reset before the lists are emptied. Any other code still holding a reference
	/// to an element sees it with its fields cleared.
	/// </summary>
	public void clear()
	{
		for( int i = 0; i < lITEM.Count; i++ )
		{
			stGOLDITEM stITEM;

			stITEM = lITEM[ i ];
			stITEM.clear();
		}
		lITEM.Clear();

		for( int i = 0; i < lTRANSACTION.Count; i++ )
		{
			stTRANSACTION stTRANSACTION;

			stTRANSACTION = lTRANSACTION[ i ];
			stTRANSACTION.clear();
		}
		lTRANSACTION.Clear();
	}
}


// PK_T_INFO_SAVETRANSACTION
public class S_INFO_SAVETRANSACTION
{	// Header Length is 12 + Body Length is 25 = Total 37 bytes
	public stTRANSACTION	stTRANSACTION;

	/// <summary>
	/// The constructor allocates the nested record, so send() and clear() can use it without a null
	/// check.
	/// </summary>
	public S_INFO_SAVETRANSACTION()
	{
		stTRANSACTION = new stTRANSACTION();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();
		// The body is exactly what stTRANSACTION.get writes: the type byte and then the ID string.
		stTRANSACTION.get( bBuffer );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_SAVETRANSACTION, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_SAVETRANSACTION()
	{
	}

	public void clear()
	{
		stTRANSACTION.clear();
	}
}

// PK_T_INFO_SAVEDEVICEID
public class S_INFO_SAVEDEVICEID
{	// Header Length is 12 + Body Length is 2 + 128 = Total 142 bytes
	public int			nOSTYPE;
	public int			nRECEIVE;
	public byte[]		szDEVICEID;

	/// <summary>
	/// szDEVICEID starts as null and clear() sets it back to null, so it has to be assigned before
	/// each send().
	/// </summary>
	public S_INFO_SAVEDEVICEID()
	{
		nOSTYPE = 0;
		nRECEIVE = 0;
		szDEVICEID = null;
	}

	/// <summary>
	/// Two byte fields come first, then the device ID as a raw byte array rather than a string.
	/// </summary>
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Byte( bBuffer, nOSTYPE );
		PKMAKER.make_Byte( bBuffer, nRECEIVE );
		PKMAKER.make_ByteArray( bBuffer, szDEVICEID );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_SAVEDEVICEID, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_SAVEDEVICEID()
	{
	}

	public void clear()
	{
		nOSTYPE = 0;
		nRECEIVE = 0;
		szDEVICEID = null;
	}
}

// PK_T_INFO_REQ_ISCONNECT_GAME
public class S_INFO_REQ_ISCONNECT_GAME
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_INFO_REQ_ISCONNECT_GAME()
	{
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_REQ_ISCONNECT_GAME, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_REQ_ISCONNECT_GAME()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_ISCONNECT_GAME
public class R_INFO_ISCONNECT_GAME
{	// Header Length is 12 + Body Length is 253 = Total 265 bytes
	public int			nTYPE;
	public string		szCMSG;

	/// <summary>
	/// A type byte widened to int, followed by a message string.
	/// </summary>
	public R_INFO_ISCONNECT_GAME( ByteBuffer[] bBuffer )
	{
		nTYPE = ( int )PKMAKER.get_Byte( bBuffer );
		szCMSG = PKMAKER.get_String( bBuffer );
	}

	~R_INFO_ISCONNECT_GAME()
	{
	}

	public void clear()
	{
		nTYPE = 0;
		szCMSG = string.Empty;
	}
}

// PK_T_INFO_DEVICEID
public class R_INFO_DEVICEID
{	// Header Length is 12 + Body Length is 1 = Total 13 bytes
	public int			nRECEIVE;

	/// <summary>
	/// The whole body is one byte, widened to int.
	/// </summary>
	public R_INFO_DEVICEID( ByteBuffer[] bBuffer )
	{
		nRECEIVE = ( int )PKMAKER.get_Byte( bBuffer );
	}

	~R_INFO_DEVICEID()
	{
	}

	public void clear()
	{
		nRECEIVE = 0;
	}
}


// PK_T_INFO_REQ_MONEYBOX_INFO
public class S_INFO_REQ_MONEYBOX_INFO
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_INFO_REQ_MONEYBOX_INFO()
	{
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_REQ_MONEYBOX_INFO, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_REQ_MONEYBOX_INFO()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_MONEYBOX_INFO
public class R_INFO_MONEYBOX_INFO
{	// Header Length is 12 + Body Length is 831= Total 843 bytes
	public long					nMONEY;
	public long					nMONEYBOX;
	public List<stBOX>			lIN;
	public List<stBOX>			lOUT;

	/// <summary>
	/// The body holds two Int64 money values, then lIN and lOUT, each as an Int32 count followed by
	/// that many stBOX records. For example, counts of 2 and 0 give two entries in lIN and an empty
	/// lOUT, with nothing after the second count.
	/// </summary>
	public R_INFO_MONEYBOX_INFO( ByteBuffer[] bBuffer )
	{
		int nCnt = 0;
		
		nMONEY = PKMAKER.get_Int64( bBuffer );
		nMONEYBOX = PKMAKER.get_Int64( bBuffer );

		lIN = new List<stBOX>();
		nCnt = PKMAKER.get_Int32( bBuffer );
		for( int i = 0; i < nCnt; i++ )
		{
			stBOX stBOX = new stBOX();

			stBOX.set( bBuffer );
			lIN.Add( stBOX );
		}

		// The lOUT count is read only after every lIN record, so its position depends on the lIN
		// count.
		nCnt = 0;
		lOUT = new List<stBOX>();
		nCnt = PKMAKER.get_Int32( bBuffer );
		for( int i = 0; i < nCnt; i++ )
		{
			stBOX stBOX = new stBOX();

			stBOX.set( bBuffer );
			lOUT.Add( stBOX );
		}
	}

	~R_INFO_MONEYBOX_INFO()
	{
	}

	/// <summary>
	/// Each stBOX is reset before both lists are emptied, and the two money values go back to 0.
	/// </summary>
	public void clear()
	{
		nMONEY = 0;
		nMONEYBOX = 0;
		for( int i = 0; i < lIN.Count; i++ )
		{
			stBOX stBOX;

			stBOX = lIN[ i ];
			stBOX.clear();
		}
		lIN.Clear();

		for( int i = 0; i < lOUT.Count; i++ )
		{
			stBOX stBOX;

			stBOX = lOUT[ i ];
			stBOX.clear();
		}
		lOUT.Clear();
	}
}



// PK_T_INFO_USE_MONEYBOX
public class S_INFO_USE_MONEYBOX
{	// Header Length is 12 + Body Length is 10= Total 22 bytes
	public int					nIN_OUT;
	public int					nIDX;
	public long					nMONEY;

	public S_INFO_USE_MONEYBOX()
	{
		nIN_OUT = 0;
		nIDX = 0;
		nMONEY = 0;
	}

	/// <summary>
	/// The direction byte and the index byte come before the Int64 amount, matching the leading
	/// fields of stBOX only in part, since stBOX has no direction byte.
	/// </summary>
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Byte( bBuffer, nIN_OUT );
		PKMAKER.make_Byte( bBuffer, nIDX );
		PKMAKER.make_Int64( bBuffer, nMONEY );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_USE_MONEYBOX, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INFO_USE_MONEYBOX()
	{
	}

	public void clear()
	{
		nIN_OUT = 0;
		nIDX = 0;
		nMONEY = 0;
	}
}

// PK_T_INFO_MONEYBOX
public class R_INFO_MONEYBOX
{
	public int					nRESULT;
	public string				szMSG;
	public long					nMONEY;
	public long					nMONEYBOX;

	/// <summary>
	/// The result byte comes first, then the message, then the two Int64 balances.
	/// </summary>
	public R_INFO_MONEYBOX( ByteBuffer[] bBuffer )
	{
		nRESULT = ( int )PKMAKER.get_Byte( bBuffer );
		szMSG = PKMAKER.get_String( bBuffer );
		nMONEY = PKMAKER.get_Int64( bBuffer );
		nMONEYBOX = PKMAKER.get_Int64( bBuffer );
	}

	~R_INFO_MONEYBOX()
	{
	}

	public void clear()
	{
		nRESULT = 0;
		szMSG = string.Empty;
		nMONEY = 0;
		nMONEYBOX = 0;
	}
}

// PK_T_INABP_REQ_CHECK_ITEM
public class S_INABP_REQ_CHECK_ITEM
{
	public string	szCODE;

	public S_INABP_REQ_CHECK_ITEM()
	{
		szCODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		// The body is just the item code string.
		PKMAKER.make_String( bBuffer, szCODE );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INABP_REQ_CHECK_ITEM, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_INABP_REQ_CHECK_ITEM()
	{
	}

	public void clear()
	{
		szCODE = string.Empty;
	}
}

// PK_T_INABP_CHECKITEM
public class R_INABP_CHECKITEM
{
	public string			szCODE;
	public string			szMSG;
	public int				nIsok;

	/// <summary>
	/// Both strings come before the result byte, so nIsok is the last field read.
	/// </summary>
	public R_INABP_CHECKITEM( ByteBuffer[] bBuffer )
	{
		szCODE = PKMAKER.get_String( bBuffer );
		szMSG = PKMAKER.get_String( bBuffer );
		nIsok = ( int )PKMAKER.get_Byte( bBuffer );
	}

	~R_INABP_CHECKITEM()
	{
	}

	public void clear()
	{
		szCODE = string.Empty;
		szMSG = string.Empty;
		nIsok = 0;
	}
}

// PK_T_SHOP_REQ_BUY_ITEM
public class S_BUY_ITEM
{
	public long ItemIndex;

	/// <summary>
	/// The constructor calls clear(), so ItemIndex starts at 0 until the caller sets it.
	/// </summary>
	public S_BUY_ITEM()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();
		// The item index is written as an Int64, the whole body of the purchase request.
		PKMAKER.make_Int64( bBuffer, ItemIndex );
		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_SHOP_REQ_BUY_ITEM, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_BUY_ITEM()
	{
	}

	public void clear()
	{
		ItemIndex = 0;
	}
}

public class R_BUY_ITEM
{
	public long ItemIndex;
	public string szMSG;
	public long nMONEY;
	public long nCASH;

	/// <summary>
	/// The reply starts with the item index as an Int64, then the message, then two Int64 values
	/// for money and cash.
	/// </summary>
	public R_BUY_ITEM( ByteBuffer[] bBuffer )
	{
		ItemIndex = PKMAKER.get_Int64( bBuffer );
		szMSG = PKMAKER.get_String( bBuffer );
		nMONEY = PKMAKER.get_Int64( bBuffer );
		nCASH = PKMAKER.get_Int64( bBuffer );
	}

	~R_BUY_ITEM()
	{
	}

	public void clear()
	{
		ItemIndex = 0;
		szMSG = string.Empty;
		nMONEY = 0;
		nCASH = 0;
	}
}

// PK_T_INFO_INPUT_EXTRAINFO
public class R_INFO_INPUT_EXTRAINFO
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes
	/// <summary>
	/// The packet has no body, so nothing is read from bBuffer.
	/// </summary>
	public R_INFO_INPUT_EXTRAINFO( ByteBuffer[] bBuffer )
	{
	}
}

// PK_T_INFO_INPUT_EXTRAINFO
public class S_INFO_INPUT_EXTRAINFO
{
	public string		szNICK;
	public byte		    bySex;
	public string		szLang;

	/// <summary>
	/// The constructor assigns nothing, so szNICK and szLang start null and bySex starts at 0 until
	/// the caller sets them.
	/// </summary>
	public S_INFO_INPUT_EXTRAINFO()
	{
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		// Writes the nickname string, the sex byte and the language string, in that order.
		PKMAKER.make_String( bBuffer, szNICK );
		PKMAKER.make_Byte( bBuffer, bySex );
		PKMAKER.make_String( bBuffer, szLang );


		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_INPUT_EXTRAINFO, bBuffer.array(), bBuffer._nAddPos );
	}
}

// PK_T_INFO_INPUT_EXTRAINFO
public class R_INFO_INPUT_EXTRAINFO_MSG
{
	public int			nISOK;
	public string		szNICK;
	public string		szMSG;

	/// <summary>
	/// All three fields are read before the branch below, so szMSG is filled when the popup shows
	/// it.
	/// </summary>
	public R_INFO_INPUT_EXTRAINFO_MSG( ByteBuffer[] bBuffer )
	{
		nISOK = ( int )PKMAKER.get_Byte( bBuffer );
		szNICK = PKMAKER.get_String( bBuffer );
		szMSG = PKMAKER.get_String( bBuffer );

		// Building this object has a UI effect. When nISOK is 0, the constructor shows a notice
		// popup with szMSG. When it is 1, it calls the main home popup manager's success handler.
		// Any other value parses the packet and does nothing more.
		if( nISOK == 0 )
		{
			Common_Popup.Instance.SetPopup( COMMON_POPUP.NOTICE, szMSG, null );
		}
		else if( nISOK == 1 )
		{
			MainHomePopupManager.Instance.R_INFO_INPUT_EXTRAINFO_MSG_OK();
		}
	}

	public void clear()
	{
		nISOK = 0;
		szNICK = string.Empty;
		szMSG = string.Empty;
	}
}

// PK_T_INFO_CHEAT
public class S_INFO_CHEAT
{	// Header Length is 12 + Body Length is 9= Total 21 bytes
	public string		szCheat;

	public S_INFO_CHEAT()
	{
		szCheat = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		// The cheat text is sent as a single string.
		PKMAKER.make_String( bBuffer, szCheat );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_CHEAT, bBuffer.array(), bBuffer._nAddPos );
	}

	public void clear()
	{
		szCheat = string.Empty;
	}
}

// PK_T_INFO_CHEAT_ERROR
public class R_INFO_CHEAT_ERROR
{	// Header Length is 12 + Body Length is 9= Total 21 bytes
	public string		szResult;

	public R_INFO_CHEAT_ERROR()
	{
		szResult = string.Empty;
	}

	/// <summary>
	/// Although it has the R_ prefix, this class has no constructor that reads a buffer. It only
	/// builds a body from szResult and sends it under PK_T_INFO_CHEAT_ERROR.
	/// </summary>
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String( bBuffer, szResult );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_CHEAT_ERROR, bBuffer.array(), bBuffer._nAddPos );
	}

	public void clear()
	{
		szResult = string.Empty;
	}
}
// PK_T_INFO_CHANGE_GAMECODE_REQUEST
public class S_CHANGE_GAMECODE
{	// Header Length is 12 + Body Length is 256= Total 268 bytes
	public string		szGCODE;

	public S_CHANGE_GAMECODE()
	{
		szGCODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String( bBuffer, szGCODE );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_CHANGE_GAMECODE_REQUEST, bBuffer.array(), bBuffer._nAddPos );
	}

	public void clear()
	{
		szGCODE = string.Empty;
	}
}

// PK_T_INFO_CHANGE_GAMECODE_RESULT
public class R_CHANGE_GAMECODE_RESULT
{	// Header Length is 12 + Body Length is 256= Total 268 bytes
	/// <summary>
	/// The initializer value is replaced as soon as the constructor reads the game code from the
	/// buffer.
	/// </summary>
	public string		szGCODE = string.Empty;

	public R_CHANGE_GAMECODE_RESULT( ByteBuffer[] bBuffer )
	{
		szGCODE = PKMAKER.get_String( bBuffer );
	}

	/// <summary>
	/// Writes the received game code back out unchanged under PK_T_INFO_CHANGE_GAMECODE_RESULT.
	/// </summary>
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String( bBuffer, szGCODE );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_CHANGE_GAMECODE_RESULT, bBuffer.array(), bBuffer._nAddPos );
	}
}
// PK_T_INFO_CURRENTJACKPOTPOINT
public class R_INFO_CURRENTJACKPOTPOINT
{	// Header Length is 12 + Body Length is 8= Total 20 bytes
	public long nMONEY;

	public R_INFO_CURRENTJACKPOTPOINT( ByteBuffer[] bBuffer )
	{
		// The whole body is one Int64 value.
		nMONEY = PKMAKER.get_Int64( bBuffer );
	}
}

//////////////////////////////////////////////////////////////////////////
// Quick start Packet
//////////////////////////////////////////////////////////////////////////

// PK_T_INTO_CHANNLKIND: 채널번호와 게임코드로 채널을 선택하여  
public class S_INTO_CHANNLKIND
{	// Header Length is 12 + Body Length is 4= Total 16 bytes
	public int			nCHLV;

	public S_INTO_CHANNLKIND()
	{

	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		// The whole body is nCHLV written as an Int32.
		PKMAKER.make_Int32( bBuffer, nCHLV );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INTO_CHANNLKIND, bBuffer.array(), bBuffer._nAddPos );
	}
}

// PK_T_INTO_CHANNLKIND: 채널번호와 게임코드로 채널을 선택하여 2 
public class R_INTO_CHANNLKIND
{	// Header Length is 12 + Body Length is 256= Total 268 bytes
	public string		szIP;
	public int			nPORT;
	public int			nCHNO;

	public R_INTO_CHANNLKIND( ByteBuffer[] bBuffer )
	{
		// Reads the IP string, then two Int32 values for the port and the channel number.
		szIP = PKMAKER.get_String( bBuffer );
		nPORT = PKMAKER.get_Int32( bBuffer );
		nCHNO = PKMAKER.get_Int32( bBuffer );
	}
}

public class S_QUICKSTART
{	/* 0 */// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_QUICKSTART()
	{

	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		// The quick start request has no body, only the type code.
		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_QUICKSTART, bBuffer.array(), bBuffer._nAddPos );
	}
}

public class R_QUICKSTART
{	/* 1 */// Header Length is 12 + Body Length is 256= Total 268 bytes
	public string		szIP;
	public int			nPORT;
	public int			nCHNO;
	public int			nRoomNo;
	public long			nAnte;

	public R_QUICKSTART( ByteBuffer[] bBuffer )
	{
		// Starts with the same three fields as R_INTO_CHANNLKIND (IP, port, channel). It then
		// reads an Int32 room number and an Int64 ante.
		szIP = PKMAKER.get_String( bBuffer );
		nPORT = PKMAKER.get_Int32( bBuffer );
		nCHNO = PKMAKER.get_Int32( bBuffer );
		nRoomNo = PKMAKER.get_Int32( bBuffer );
		nAnte = PKMAKER.get_Int64( bBuffer );
	 }
}

public class R_QUICKSTARTERROR
{	/* 2 */// Header Length is 12 + Body Length is 256= Total 268 bytes
	public string		szMsg;

	public R_QUICKSTARTERROR( ByteBuffer[] bBuffer )
	{
		// The whole body is one message string.
		szMsg = PKMAKER.get_String( bBuffer );
	}
}



//*************************************************
// LOGIN SERVER
//*************************************************
// PK_T_INFO_CONNECTED: Login Server 접속 성공
public class R_LOGIN_CONNECTED
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	/// <summary>
	/// The packet has no body, so the constructor reads nothing.
	/// </summary>
	public R_LOGIN_CONNECTED( ByteBuffer[] bBuffer )
	{
	}

	~R_LOGIN_CONNECTED()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_CONNECTREQUEST: 로그인 서버 Access 요청
public class S_LOGIN_CONNECTREQUEST
{	// Header Length is 12 + Body Length is 33 = Total 45 bytes
	public string		szID;										// [size is 20]
	public string		szPWD;										// [size is 9]
	public int			nCHANNELNO;
	public int			nVERSION;									// Update 처리
	public int			nOSTYPE;
	public int			loginKind;
	public int			isBot; //- 1: 비밀번호 암호화 방식, 2:인터넷방의 UUID 방식, 3:네트워크방의 DeviceID , 100~:공통 추천코드(입력 시에만 추가해서 보냄)

	public S_LOGIN_CONNECTREQUEST()
	{
	}

	/// <summary>
	/// Uses the same field order as S_INFO_CONNECTREQUEST but leaves out szGCODE. It is sent under
	/// PK_T_INFO_LOGINCONNECTREQUEST instead of the game-side request code.
	/// </summary>
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();
		PKMAKER.make_String( bBuffer, szID );
		PKMAKER.make_String( bBuffer, szPWD );
		PKMAKER.make_Int32( bBuffer, nCHANNELNO );
		PKMAKER.make_Int32( bBuffer, nVERSION );					// Update 처리
		PKMAKER.make_Byte( bBuffer, nOSTYPE );
		PKMAKER.make_Byte( bBuffer, loginKind );
        PKMAKER.make_Byte( bBuffer, isBot);

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_LOGINCONNECTREQUEST, bBuffer.array(), bBuffer._nAddPos );
	}
}


// PK_T_INFO_CONNECTREQUEST: Access 서버 주소(ip/port)를 반환
public class R_LOGIN_CONNECTREQUEST
{	// Header Length is 12 + Body Length is 50 = Total 62 bytes
	public string		szID;										// [size is 20]
	public string		szPWD;										// [size is 9]
	public string		szCERT;										// [size is 21] " 0000-0000-0000-0000"
	public string		szSERVERIP;									// [size is 16] " 000.000.000.000"
	public int			nPORT;
	public int			nCHANNELNO;
	

	public R_LOGIN_CONNECTREQUEST( ByteBuffer[] bBuffer )
	{
		// Reads four strings, then an Int32 port, then the channel number last.
		szID = PKMAKER.get_String( bBuffer );
		szPWD = PKMAKER.get_String( bBuffer );
		szCERT = PKMAKER.get_String( bBuffer );
		szSERVERIP = PKMAKER.get_String( bBuffer );
		nPORT = PKMAKER.get_Int32( bBuffer );
		// The channel number is read with get_Byte and assigned to the int field without a cast.
		nCHANNELNO = PKMAKER.get_Byte( bBuffer );
	}

	~R_LOGIN_CONNECTREQUEST()
	{
	}

	public void clear()
	{
		szID = string.Empty;
		szPWD = string.Empty;
		szCERT = string.Empty;
		szSERVERIP = string.Empty;
		nPORT = 0;
		nCHANNELNO = 0;
	}
}

// PK_T_INFO_CONNECTREQUESTERROR: Login Server Access 실패
public class R_LOGIN_CONNECTREQUESTERROR
{	// Header Length is 12 + Body Length is 160 + 1 = Total 173 bytes
	public string		szID;										// [size is 20]
	public string		szERRMSG;									// [size is 128]
	public int			errorCode;

	public R_LOGIN_CONNECTREQUESTERROR( ByteBuffer[] bBuffer )
	{
		szID = PKMAKER.get_String( bBuffer );
		szERRMSG = PKMAKER.get_String( bBuffer );
		// The Int32 error code comes after the ID and the message string.
		errorCode = PKMAKER.get_Int32( bBuffer );
	}
}

// PK_T_INFO_INSERTMEMBERSHIP: 회원가입 등록요청
public class S_LOGIN_INSERTMEMBERSHIP
{	// Header Length is 12 + Body Length is 359 = Total 372 bytes
	public int			nOSTYPE;
	public string		szID;										// [size is 20]
	public string		szNICK;										// [size is 16]
	public string		szPWD;										// [size is 17]
	public string		szRE_PWD;									// [size is 17]
	public string		szEMAIL;									// [size is 128]
	public int			nSEX;
	public string		szRECOMMEND;									// [size is 128]

	/// <summary>
	/// Every field is set to an empty string or 0, so send() never sees an unassigned field.
	/// </summary>
	public S_LOGIN_INSERTMEMBERSHIP()
	{
		nOSTYPE = 0;
		szID = string.Empty;
		szNICK = string.Empty;
		szPWD = string.Empty;
		szRE_PWD = string.Empty;
		szEMAIL = string.Empty;
		nSEX = 0;
		szRECOMMEND = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();
		// The OS type byte comes first, and the sex byte sits between the e-mail and
		// recommendation strings. The reading side has to follow this order.
		PKMAKER.make_Byte( bBuffer, nOSTYPE );
		PKMAKER.make_String( bBuffer, szID );
		PKMAKER.make_String( bBuffer, szNICK );
		PKMAKER.make_String( bBuffer, szPWD );
		PKMAKER.make_String( bBuffer, szRE_PWD );
		PKMAKER.make_String( bBuffer, szEMAIL );
		PKMAKER.make_Byte( bBuffer, nSEX );
		PKMAKER.make_String( bBuffer, szRECOMMEND );

		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_INSERTMEMBERSHIP, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_LOGIN_INSERTMEMBERSHIP()
	{
	}

	public void clear()
	{
		nOSTYPE = 0;
		szID = string.Empty;
		szNICK = string.Empty;
		szPWD = string.Empty;
		szRE_PWD = string.Empty;
		szEMAIL = string.Empty;
		nSEX = 0;
        szRECOMMEND = string.Empty;
    }
}

// PK_T_INFO_MEMBERSHIPERROR: 회원가입 등록실패 
public class R_LOGIN_MEMBERSHIPERROR
{	// Header Length is 12 + Body Length is 148 = Total 160 bytes
	public string		szID;										// [size is 20]
	public string		szERRMSG;									// [size is 128]

	public R_LOGIN_MEMBERSHIPERROR( ByteBuffer[] bBuffer )
	{
		szID = PKMAKER.get_String( bBuffer );
		szERRMSG = PKMAKER.get_String( bBuffer );
	}

	~R_LOGIN_MEMBERSHIPERROR()
	{
	}

	public void clear()
	{
		szID = string.Empty;
		szERRMSG = string.Empty;
	}
}

// PK_T_INFO_MEMBERSHIPOK: Login회원가입 등록성공
public class R_LOGIN_MEMBERSHIPOK
{	// Header Length is 12 + Body Length is 10 + 256 = Total 278 bytes
	public string		szID;										// [size is 20]
	public string		szNICK;										// [size is 17]
	public string		szMSG;										// [size is 256]

	public R_LOGIN_MEMBERSHIPOK( ByteBuffer[] bBuffer )
	{
		// Reads three strings in a row: ID, nickname and message.
		szID = PKMAKER.get_String( bBuffer );
		szNICK = PKMAKER.get_String( bBuffer );
		szMSG = PKMAKER.get_String( bBuffer );
	}

	~R_LOGIN_MEMBERSHIPOK()
	{
	}

	public void clear()
	{
		szID = string.Empty;
		szNICK = string.Empty;
		szMSG = string.Empty;
	}
}

// PK_T_INFO_DISCONNECTED
public class S_LOGIN_DISCONNECTED
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_LOGIN_DISCONNECTED()
	{
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		// Sent under the login-side disconnect code PK_T_INFO_LOGINDISCONNECTED, not
		// PK_T_INFO_DISCONNECTED, which S_INFO_DISCONNECTED uses.
		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_LOGINDISCONNECTED, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_LOGIN_DISCONNECTED()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_PING
public class S_LOGIN_PING
{	// Header Length is 12 + Body Length is 0 = Total 12 bytes

	public S_LOGIN_PING()
	{
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		// Sent under the login-side ping code PK_T_INFO_LOGINPING with an empty body.
		GameSocket.WritePacket( ( int )PROTOCOL.SENDTYPE.PK_T_INFO_LOGINPING, bBuffer.array(), bBuffer._nAddPos );
	}

	~S_LOGIN_PING()
	{
	}

	public void clear()
	{
	}
}

// PK_T_INFO_MSGPOPUP
public class R_LOGIN_MESSAGE
{	// Header Length is 12 + Body Length is 252 = Total 264 bytes
	public string		szCMSG;										// [size is 252]

	public R_LOGIN_MESSAGE( ByteBuffer[] bBuffer )
	{
		// The whole body is one message string, parsed the same way as R_INFO_MSGPOPUP.
		szCMSG = PKMAKER.get_String( bBuffer );
	}

	~R_LOGIN_MESSAGE()
	{
	}

	public void clear()
	{
		szCMSG = string.Empty;
	}
}
