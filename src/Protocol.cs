// Opcode tables of the requests the client sends. The PK and CS.PK tables in CS/CommonCore.cs
// hold the channel/game server codes; the codes below follow the same rule, a request sits one
// below the reply the client handles for it (the reply ids are those the dispatchers register,
// and the orgPacketNo that success/error replies carry). Families are split by thousands:
// 1xxx login server, 2xxx info server, 3xxx Baduki, 5xxx Capsa Susun, 9xxx common.
// Codes whose reply the client never handles are placed in free slots of their family.

/// <summary>Slots of S_Process.Packet.m_iData that GameSocket.GetPacket fills.</summary>
public enum EPacketSize
{
	TYPE = 0,		// packet id
	SIZE = 1,		// body length in bytes
}

namespace PROTOCOL
{
	/// <summary>Login server (1xxx) and info server (2xxx) requests.</summary>
	public enum SENDTYPE
	{
		PK_T_INFO_LOGINCONNECTREQUEST		= 1002,		// reply 1003, error 1004
		PK_T_INFO_LOGINDISCONNECTED			= 1005,
		PK_T_INFO_LOGINPING					= 1006,
		PK_T_INFO_INSERTMEMBERSHIP			= 1007,		// replies PK_T_INFO_MEMBERSHIPERROR / PK_T_INFO_MEMBERSHIPOK

		PK_T_INFO_CONNECTREQUEST			= 2002,		// reply 2003, error 2004
		PK_T_INFO_DISCONNECTED				= 2005,
		PK_T_INFO_PING						= 2006,		// reply 2007
		PK_T_INFO_USERINFOREFRESH			= 2008,		// reply 2009 (PK_T_INFO_USERINFOMOD)
		PK_T_INFO_REQ_REFILLPOINT			= 2010,		// replies 2011, 2012, 2013
		PK_T_INFO_REQ_CHANNELLST			= 2016,
		PK_T_INFO_REQ_MAINHOME				= 2017,
		PK_T_INFO_SAVETRANSACTION			= 2023,
		PK_T_INFO_REQ_ISCONNECT_GAME		= 2024,		// reply PK_T_INFO_ISCONNECT_GAME
		PK_T_INFO_SAVEDEVICEID				= 2027,		// reply 2028 (PK_T_INFO_DEVICEID)
		PK_T_INFO_REQ_MONEYBOX_INFO			= 2029,		// reply PK_T_INFO_MONEYBOX_INFO
		PK_T_INFO_USE_MONEYBOX				= 2031,		// reply PK_T_INFO_MONEYBOX
		PK_T_INFO_INPUT_EXTRAINFO			= 2034,		// reply 2035 (2033 is the server's prompt)
		PK_T_INABP_REQ_CHECK_ITEM			= 2041,		// reply 2042
		PK_T_SHOP_REQ_BUY_ITEM				= 2043,		// reply 2044
		PK_T_INFO_CHEAT						= 2045,		// reply 2046
		PK_T_INFO_CHEAT_ERROR				= 2046,		// R_INFO_CHEAT_ERROR.send() uses the reply's own code
		PK_T_INFO_CHANGE_GAMECODE_REQUEST	= 2047,		// reply 2048
		PK_T_INFO_CHANGE_GAMECODE_RESULT	= 2048,		// R_CHANGE_GAMECODE_RESULT.send() uses the reply's own code
		PK_T_INTO_CHANNLKIND				= 2051,		// reply 2052
		PK_T_QUICKSTART						= 2053,		// reply 2054, error 2059
	}
}

namespace CSBaccarat
{
	/// <summary>Common (9xxx) lobby requests. Senders narrow them to short.</summary>
	public enum INSIDEPROTOCOL
	{
		PTCL_SENDMESSAGE_REQ			= 9025,		// success orgPacketNo 9025
		PTCL_DEL_SENDMESSAGE_REQ		= 9026,		// reply 9033
		PTCL_DEL_RECVMESSAGE_REQ		= 9027,		// reply 9034
		PTCL_GET_SENDMESSAGE_REQ		= 9028,		// reply 9029
		PTCL_GET_RECVMESSAGE_REQ		= 9030,		// reply 9031
		PTCL_GETPROFILE_REQ				= 9035,		// reply 9036
		PTCL_BUY_STORE_NORMAL_REQ		= 9037,		// success orgPacketNo 9037
		PTCL_SAVEOPTION_REQ				= 9038,		// success/error orgPacketNo 9038
		PTCL_INTOCHANNELBYQUICK_REQ		= 9039,		// reply 9040
		PTCL_GET_PURCHASE_HISTORY_REQ	= 9042,		// reply 9043
		PTCL_REQ_INTO_CHANNEL			= 9044,		// reply 9045, error 9046
		PTCL_INVITE_FRIEND				= 9047,		// reply 9048
		PTCL_REQFACEBOOKACCOUNT			= 9049,		// reply 9050
	}

	/// <summary>Game server requests that go out through the game protocol.</summary>
	public enum GAMEPROTOCOL
	{
		PTCL_ROOM_INTOREQ				= (int)CS.PK.S_INTOSESSION,		// 5501, reply 5502, error 5504
	}
}

/// <summary>Capsa Susun channel/game server requests: the CS.PK send codes.</summary>
public enum IssueCode
{
	CTS_CONNECTREQUEST			= (int)CS.PK.S_CONNECTREQUEST,
	CTS_DISCONNECTED			= (int)CS.PK.S_DISCONNECTED,
	CTS_PING					= (int)CS.PK.S_PING,
	CTS_ROOMCREATE				= (int)CS.PK.S_ROOMCREATE,
	CTS_USERINFOREQUEST			= (int)CS.PK.S_USERINFOREQUEST,
	CTS_USERINFOREFRESH			= (int)CS.PK.S_USERINFOREFRESH,
	CTS_INVITESETUP				= (int)CS.PK.S_INVITESETUP,
	CTS_REFRESH_ROOMLIST		= (int)CS.PK.S_REFRESH_ROOMLIST,
	CTS_SESSION_INVITEREQUEST	= (int)CS.PK.S_SESSIONINVITEREQUEST,
	CTS_SESSION_INVITE			= (int)CS.PK.S_SESSIONINVITE,
	CTS_SESSIONGAMEDATA			= (int)CS.PK.S_SESSIONGAMEDATA,
	CTS_SESSIONCHATMSG			= (int)CS.PK.S_SESSIONCHATMSG,
	CTS_GAMESTART				= (int)CS.PK.S_GAMESTART,
	CTS_CARDREQUEST				= (int)CS.PK.S_CARDREQUEST,
	CTS_GAMESYNC				= (int)CS.PK.S_GAMESYNC,
	CTS_GAMEEND					= (int)CS.PK.S_GAMEEND,
	CTS_MOVEROOM				= (int)CS.PK.S_MOVEROOM,
	CTS_EMOTICONSEND			= (int)CS.PK.S_EMOTICONSEND,
	CTS_WARNING_KICKOUT			= (int)CS.PK.S_WARNING_KICKOUT,
}

/// <summary>Common (9xxx) requests for gifts, mini games, friends and message blocking.</summary>
public enum ClientGamePacket
{
	S_GIFTLIST_REQ				= 9001,		// reply 9002
	S_GIFTITEM_REQ				= 9003,		// reply 9004
	S_USEFORTUNECOOKIES_REQ		= 9007,		// reply 9008, error orgPacketNo 9007
	S_USEMINISLOT_REQ			= 9009,		// reply 9010, error orgPacketNo 9009
	S_FRIENDLIST_REQ			= 9011,		// reply 9012
	S_REQBEFRIEND				= 9013,		// success orgPacketNo 9013
	S_FRIENDRESPONSE			= 9015,		// reply 9016
	S_DELETEFRIEND				= 9017,		// reply 9018, success orgPacketNo 9017
	S_LIKESOMEONE				= 9019,		// success orgPacketNo 9019
	S_MESSAGEBLOCKADD			= 9021,		// success/error orgPacketNo 9021
	S_MESSAGEBLOCKDEL			= 9022,		// reply 9032
	S_MESSAGEBLOCKLIST_REQ		= 9023,		// reply 9024
}

// Namespaces that network files import. The types they once held are declared in the global
// namespace (stNotice, R_ACTIVECONSEND, ...), so these stay empty.
namespace AlneNor { }
namespace Candy { }
namespace CS_PacketType { }
