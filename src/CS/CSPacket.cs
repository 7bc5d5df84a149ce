/*
 * Defines one class per network message: R_ classes decode a received packet and S_ classes encode
 * and send one. Each R_ constructor takes the packet's ByteBuffer array and reads fields with
 * PKMAKER.get_* calls in a fixed order, handing nested records to the set method of st-prefixed
 * types. List messages read an Int32 count and then that many records. Callers fill an S_ class
 * through its public fields; send builds a fresh ByteBuffer, appends the fields with
 * PKMAKER.make_* and passes the buffer's array and _nAddPos to GameSocket.WritePacket with a
 * message code. The order of the get and make calls is the wire layout, so reordering lines
 * changes the packet.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CS
{
#region  방문 RECV

	/*******************************************************************
	 * 게임방 입장시 방 안의 유저리스트 응답 RECV
	 *******************************************************************/
	public class R_GAMEUSERLIST
	{
		/// <summary>
		/// The constructor assigns a new list, possibly empty, so the field is never null once an
		/// instance exists. clear empties that same list in place, so any caller holding the
		/// reference sees it emptied too.
		/// </summary>
		public List<stSESSIONUSERINFO>	lUSERS	= null;

		/// <summary>
		/// Reads an Int32 user count, then that many stSESSIONUSERINFO records back to back from
		/// the same buffer. A count of 0 or a negative count leaves lUSERS empty because the loop
		/// body never runs. With a count of 3, set is called three times and each call consumes one
		/// record.
		/// </summary>
		public R_GAMEUSERLIST(ByteBuffer[] bBuffer)
		{
			int		i		=	0;

			lUSERS = new List<stSESSIONUSERINFO>();

			i				=		PKMAKER.get_Int32(bBuffer);
			for (int j = 0; j < i; j++)
			{
				// A new instance is needed on each pass. stSESSIONUSERINFO is a reference type
				// (fields of that type are set to null elsewhere in this file), so reusing one
				// object would put the same entry in the list repeatedly.
				stSESSIONUSERINFO	stSUI		=	new stSESSIONUSERINFO();
				stSUI.set(bBuffer);											//	stSESSIONUSERINFO

				lUSERS.Add(stSUI);
			}
		}
		~R_GAMEUSERLIST()
		{
		}
		/// <summary>
		/// Works only because the constructor always assigns lUSERS. The list object is kept and
		/// emptied rather than replaced.
		/// </summary>
		public void	clear()
		{
			lUSERS.Clear();
		}
	}

	/*******************************************************************
	 * 게임방 입장시  방입장과정에서 에러발생 RECV
	 *******************************************************************/
	public class R_INTOSESSIONERROR
	{
		public	string		szERRMSG		=	null;

		/// <summary>
		/// The whole payload is one string, read with get_String.
		/// </summary>
		public R_INTOSESSIONERROR(ByteBuffer[] bBuffer)
		{
			szERRMSG	=	PKMAKER.get_String(bBuffer);
		}
		~R_INTOSESSIONERROR()
		{
		}
		public void	clear()
		{
			// Resets to string.Empty rather than to the null initializer, so code that reads
			// szERRMSG after clear gets an empty string, not null.
			szERRMSG	=	string.Empty;
		}
	}

	/*******************************************************************
	 * 게임방에 새로운 유저 입장 RECV
	 *******************************************************************/
	public class R_OTHERPLAYERJOINED
	{
		public stSESSIONUSERINFO	stUSER	=	null;

		/// <summary>
		/// Decodes exactly one stSESSIONUSERINFO with no count prefix. R_GAMEUSERLIST uses the same
		/// record type but reads a counted list of it.
		/// </summary>
		public R_OTHERPLAYERJOINED(ByteBuffer[] bBuffer)
		{
			stUSER		=	new stSESSIONUSERINFO();
			stUSER.set(bBuffer);
		}
		~R_OTHERPLAYERJOINED()
		{
		}
		/// <summary>
		/// Does nothing, so stUSER keeps its decoded values after clear.
		/// </summary>
		public void	clear()
		{
		}
	}

	/*******************************************************************
	 * 게임방에 입장한 유저 나감알림 RECV
	 *******************************************************************/
	public class R_OTHERPLAYERLEFT
	{
		public	string		szOUTID			=	null;
		public string		szHOSTID		=	null;

		/// <summary>
		/// Two strings in a fixed order, szOUTID then szHOSTID. Swapping the reads would swap the
		/// values because both fields have the same type.
		/// </summary>
		public R_OTHERPLAYERLEFT(ByteBuffer[] bBuffer)
		{
			szOUTID		=	PKMAKER.get_String(bBuffer);
			szHOSTID	=	PKMAKER.get_String(bBuffer);
		}
		~R_OTHERPLAYERLEFT()
		{
		}
		public void	clear()
		{
			szOUTID		=	string.Empty;
			szHOSTID	=	string.Empty;
		}
	}

	/*******************************************************************
	 * 방에서 게임방으로 이동 요청 SEND
	 *******************************************************************/
	public class		S_OUTTOSESSION
	{
		/// <summary>
		/// Despite its by prefix, this field is written with make_Int32, a four-byte field. R_EXIT
		/// reads its own field of the same name with get_Byte.
		/// </summary>
		public	int		byGotoFlag			=	0;

		public S_OUTTOSESSION()
		{

		}
		/// <summary>
		/// Builds a new buffer on every call, so the packet reflects byGotoFlag at the moment send
		/// runs. The code is passed as the literal 5507 instead of through an IssueCode member.
		/// </summary>
		public void send()
		{
			ByteBuffer		kBB_SEND			=	new ByteBuffer();

			PKMAKER.make_Int32(kBB_SEND, byGotoFlag);

			GameSocket.WritePacket(5507, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
	}

	/*******************************************************************
	 * 방에서 게임방으로 이동시 이동처리과정에서 에러발생 RECV
	 *******************************************************************/
	public class		R_OUTTOSESSIONERROR
	{
		public	string		szERRMSG		=	null;

		public R_OUTTOSESSIONERROR(ByteBuffer[] bBuffer)
		{
			szERRMSG	=	PKMAKER.get_String(bBuffer);
		}
		~R_OUTTOSESSIONERROR()
		{
		}
		public void	clear()
		{
			szERRMSG	=	string.Empty;
		}
	}

	/*******************************************************************
	 * 방에서 게임방으로 유저 초대하기 SEND
	 *******************************************************************/
	public class		S_SESSIONINVITEREQUEST
	{
		public S_SESSIONINVITEREQUEST()
		{
		}
		/// <summary>
		/// Sends a request with an empty payload. Nothing is appended to the ByteBuffer; it only
		/// supplies the array and _nAddPos that WritePacket takes.
		/// </summary>
		public void send()
		{
			ByteBuffer		kBB_SEND			=	new ByteBuffer();

			GameSocket.WritePacket((int)IssueCode.CTS_SESSION_INVITEREQUEST, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_SESSIONINVITEREQUEST()
		{
		}
		public void clear()
		{
		}
	}

	/*******************************************************************
	 * 방에서 게임방으로 유저 초대하기 RECV
	 *******************************************************************/
	public class		R_SESSIONINVITEREQUEST
	{
		public List<stSESSIONINVITELIST>	lUSERS	=	null;

		/// <summary>
		/// Uses the same count-then-records layout as R_GAMEUSERLIST, but each record is decoded by
		/// stSESSIONINVITELIST.set. A count of 0 or less gives an empty, non-null list.
		/// </summary>
		public R_SESSIONINVITEREQUEST(ByteBuffer[] bBuffer)
		{
			int		i		=	0;

			lUSERS = new List<stSESSIONINVITELIST>();

			i				=		PKMAKER.get_Int32(bBuffer);
			for (int j = 0; j < i; j++)
			{
				stSESSIONINVITELIST	stSIL		=	new stSESSIONINVITELIST();
				stSIL.set(bBuffer);												// stSESSIONINVITELIST

				lUSERS.Add(stSIL);
			}
		}
		~R_SESSIONINVITEREQUEST()
		{
		}
		public void	clear()
		{
			lUSERS.Clear();
		}
	}

	/*******************************************************************
	 * 방에서 게임방으로 유저 초대하기 SEND
	 *******************************************************************/
	public class		S_SESSIONINVITE
	{
		public	string		szID			=	null;

		/// <summary>
		/// Starting from string.Empty means a send without assigning szID writes an empty string
		/// rather than null.
		/// </summary>
		public S_SESSIONINVITE()
		{
			szID	=	string.Empty;
		}
		public void send()
		{
			ByteBuffer		kBB_SEND			=	new ByteBuffer();

			// szID is the only field in the payload, written with make_String.
			PKMAKER.make_String(kBB_SEND, szID);

			GameSocket.WritePacket((int)IssueCode.CTS_SESSION_INVITE, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_SESSIONINVITE()
		{
		}
		public void clear()
		{
			szID	=	string.Empty;
		}
	}

	/*******************************************************************
	 * 방에서 게임방으로 유저 초대하기 RECV
	 *******************************************************************/
	public class R_SESSIONINVITEERROR
	{
		public string		szERRMSG		=	null;

		public R_SESSIONINVITEERROR(ByteBuffer[] bBuffer)
		{
			szERRMSG		=	PKMAKER.get_String(bBuffer);
		}
		~R_SESSIONINVITEERROR()
		{
		}
		public void	clear()
		{
			szERRMSG		=	string.Empty;
		}
	}
	/*******************************************************************
	 * 초대받아서 세션에 들어온 유저 게임데이터 SEND
	 *******************************************************************/
	public class		S_SESSIONGAMEDATA
	{
		/// <summary>
		/// Both the constructor and clear leave this null, so the caller must assign the byte array
		/// before calling send.
		/// </summary>
		public byte[]		szDATA		=	null;

		public S_SESSIONGAMEDATA()
		{
			szDATA	=	null;
		}
		public void		send()
		{
			ByteBuffer		kBB_SEND		=	new ByteBuffer();

			// The byte array goes out as one make_ByteArray field with nothing before or after it,
			// which matches the single get_ByteArray read in R_SESSIONGAMEDATA.
			PKMAKER.make_ByteArray(kBB_SEND,	szDATA);

			GameSocket.WritePacket((int)IssueCode.CTS_SESSIONGAMEDATA, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_SESSIONGAMEDATA()
		{
		}
		public void		clear()
		{
			szDATA				=	null;
		}
	}

	/*******************************************************************
	 * 초대받아서 세션에 들어온 유저 게임데이터 RECV
	 *******************************************************************/
	public class R_SESSIONGAMEDATA
	{
		public byte[]		szDATA		=	null;

		public R_SESSIONGAMEDATA(ByteBuffer[] bBuffer)
		{
			// Takes the payload as one byte array and keeps it as is. This class does not
			// interpret the contents.
			szDATA	= PKMAKER.get_ByteArray(bBuffer);
		}
		~R_SESSIONGAMEDATA()
		{
		}
		public void	clear()
		{
			szDATA				=	null;
		}
	}

	/*******************************************************************
	 * 게임방 입장시 방유저들에게 전체 메세지 RECV
	 *******************************************************************/
	public class R_SESSIONALLMESSAGE
	{
		public string		szERRMSG		=	null;

		public R_SESSIONALLMESSAGE(ByteBuffer[] bBuffer)
		{
			// Reads a single string, using the same layout as the error messages above.
			szERRMSG		=	PKMAKER.get_String(bBuffer);
		}
		~R_SESSIONALLMESSAGE()
		{
		}
		public void	clear()
		{
			szERRMSG		=	string.Empty;
		}
	}

	/*******************************************************************
	 * 게임방 입장시 유저정보 변경 RECV
	 *******************************************************************/
	public class R_PLAYERINFOMOD
	{
		public stSESSIONUSERINFO	stUSER	= null;

		/// <summary>
		/// Decodes one stSESSIONUSERINFO, the record type that R_OTHERPLAYERJOINED also uses,
		/// carrying the user's changed values.
		/// </summary>
		public R_PLAYERINFOMOD(ByteBuffer[] bBuffer)
		{
			stUSER	=	new stSESSIONUSERINFO();
			stUSER.set(bBuffer);
		}
		~R_PLAYERINFOMOD()
		{
		}
		/// <summary>
		/// Leaves stUSER as decoded.
		/// </summary>
		public void	clear()
		{
		}
	}

	/*******************************************************************
	 * 게임방 입장시 유저의 획득한 잭팟누적금 RECV
	 *******************************************************************/
	public class R_CURRENTJACKPOTPOINT
	{
		/// <summary>
		/// Read with get_Int64, an eight-byte field, so it is stored as long to avoid narrowing.
		/// </summary>
		public long nMONEY = 0;

		public R_CURRENTJACKPOTPOINT(ByteBuffer[] bBuffer)
		{
			nMONEY	=	PKMAKER.get_Int64(bBuffer);
		}
		~R_CURRENTJACKPOTPOINT()
		{
		}
		public void	clear()
		{
			nMONEY	=	0;
		}
	}

	/*******************************************************************
	 * 게임방입장시 유저가 보낸 대화 SEND
	 *******************************************************************/
	public class		S_SESSIONCHATMSG
	{
		public	string		szCHATMSG		=	null;

		public S_SESSIONCHATMSG()
		{
			// The empty default means an unassigned message goes out as an empty string.
			szCHATMSG		=	string.Empty;
		}
		public void send()
		{
			ByteBuffer		kBB_SEND			=	new ByteBuffer();

			PKMAKER.make_String(kBB_SEND, szCHATMSG);

			GameSocket.WritePacket((int)IssueCode.CTS_SESSIONCHATMSG, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_SESSIONCHATMSG()
		{
		}
		public void	clear()
		{
			szCHATMSG		=	string.Empty;
		}
	}

	/*******************************************************************
	 * 방에 유저가 보낸 대화 RECV
	 *******************************************************************/
	public class R_SESSIONCHATMSG
	{
		public	string		szID				=	null;
		public	string		szCHATMSG		=	null;
		public string		szNickname	= null;

		/// <summary>
		/// Reads szID, szCHATMSG and then szNickname. szNickname is the last string in the packet,
		/// so a reader that stops after two strings would miss it without error.
		/// </summary>
		public R_SESSIONCHATMSG(ByteBuffer[] bBuffer)
		{
			szID					=	PKMAKER.get_String(bBuffer);
			szCHATMSG		=	PKMAKER.get_String(bBuffer);
			szNickname	= PKMAKER.get_String(bBuffer);
		}
		~R_SESSIONCHATMSG()
		{
		}
		public void	clear()
		{
			szID				=	string.Empty;
			szCHATMSG		=	string.Empty;
			szNickname	= string.Empty;
		}
	}

	/*******************************************************************
	 * 방에서 게임시작 요청 SEND
	 *******************************************************************/
	public class		S_GAMESTART
	{
		public S_GAMESTART()
		{

		}
		public void send()
		{
			// Empty payload: only the CTS_GAMESTART code is meaningful.
			ByteBuffer		kBB_SEND			=	new ByteBuffer();

			GameSocket.WritePacket((int)IssueCode.CTS_GAMESTART, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_GAMESTART()
		{
		}
		public void clear()
		{

		}
	}


	/*******************************************************************
	 * 게임시작 시 RECV
	 *******************************************************************/
	public class R_GAMESTART
	{
		public int										nSTEP					=		0;
		public int										nTIME					=		0;
		public long										nANTE =			0;
		/// <summary>
		/// Created by the initializer, then replaced again by the clear() call at the start of the
		/// constructor.
		/// </summary>
		public stCardAndJokbo							stMyCardAndJokbo		=		new stCardAndJokbo();
		/// <summary>
		/// Has no initializer; clear() and the constructor each assign a new list to it.
		/// </summary>
		public List<stUSERID>							stUserIDs;


		/// <summary>
		/// clear() runs first and resets every field. This replaces the initializer's
		/// stCardAndJokbo and creates stUserIDs, so set fills a fresh record.
		/// </summary>
		public R_GAMESTART(ByteBuffer[] bBuffer)
		{
			clear();

			// The layout is a step byte, an Int32 time, an Int64 ante, a card-and-jokbo record,
			// then an Int32-counted list of stUSERID. The byte goes into an int field.
			nSTEP				=		PKMAKER.get_Byte(bBuffer);
			nTIME				=		PKMAKER.get_Int32(bBuffer);
			nANTE				=		PKMAKER.get_Int64(bBuffer);
			stMyCardAndJokbo.set(bBuffer);										// stCardJokbo

			// Reassigned even though clear() has just created it, so the list is empty before the
			// count is read. A count of 0 or less leaves it empty.
			stUserIDs		=		new List<stUSERID>();
			int sz			=			PKMAKER.get_Int32(bBuffer);
			for(int i=0; i<sz; i++)
			{
				stUSERID item		=	new stUSERID();
				item.set(bBuffer);

				stUserIDs.Add(item);
			}




		}
		~R_GAMESTART()
		{
		}
		/// <summary>
		/// Resets by allocating new objects instead of clearing the existing ones, so a record or
		/// list previously taken from this packet keeps its contents.
		/// </summary>
		public void clear()
		{
			nSTEP				=		0;
			nTIME				=		0;
			nANTE				=		0;
			stMyCardAndJokbo		=		new stCardAndJokbo();
			stUserIDs			=		new List<stUSERID>();
		}
	}

	/*******************************************************************
	 * 게임시작요청 에러 RECV
	 *******************************************************************/
	public class R_GAMESTARTERROR
	{
		public string		szMSG		=	null;

		public R_GAMESTARTERROR(ByteBuffer[] bBuffer)
		{
			szMSG			=	PKMAKER.get_String(bBuffer);
		}
		~R_GAMESTARTERROR()
		{
		}
		public void	clear()
		{
			szMSG			=	string.Empty;
		}
	}

	/*******************************************************************
	 * 게임시 배팅시간 알림 RECV
	 *******************************************************************/
	public class R_BATTINGSTART
	{
		public int									nSTEP					=		0;
		/// <summary>
		/// Both nested records are created by their initializers, so the constructor and clear can
		/// call set and clear on them without null checks.
		/// </summary>
		public stUSERID								stSUN					=		new stUSERID();
		public stALL_USER_CARD						stCARDDATA				=		new stALL_USER_CARD();

		/// <summary>
		/// The layout is a step byte, the stUSERID record, then the stALL_USER_CARD record. Each
		/// set call consumes its own part of the buffer, so the order of the three lines is the
		/// wire order.
		/// </summary>
		public R_BATTINGSTART(ByteBuffer[] bBuffer)
		{
			nSTEP				=		PKMAKER.get_Byte(bBuffer);
			stSUN.set(bBuffer);
			stCARDDATA.set(bBuffer);
		}
		~R_BATTINGSTART()
		{
		}
		/// <summary>
		/// Clears the nested records in place rather than replacing them, unlike R_GAMESTART.clear,
		/// so anyone holding stSUN or stCARDDATA sees them reset.
		/// </summary>
		public void clear()
		{
			nSTEP				=		0;
			stSUN.clear();
			stCARDDATA.clear();
		}
	}

	/*******************************************************************
	 * 유저게임중 카드요청 SEND
	 *******************************************************************/
	public class		S_CARDREQUEST
	{
		public int		nTYPE		=	0;
		public int		nNOWCARDCNT	=	0;

		public S_CARDREQUEST()
		{
			nTYPE		=	0;
			nNOWCARDCNT	=	0;
		}
		/// <summary>
		/// Writes nTYPE and then nNOWCARDCNT, each as a single byte with make_Byte, giving a
		/// two-byte payload. Nothing here checks that the values fit in a byte.
		/// </summary>
		public void send()
		{
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			PKMAKER.make_Byte(kBB_SEND,	nTYPE);
			PKMAKER.make_Byte(kBB_SEND,	nNOWCARDCNT);

			GameSocket.WritePacket((int)IssueCode.CTS_CARDREQUEST, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_CARDREQUEST()
		{
		}
		public void	clear()
		{
			nTYPE		=	0;
			nNOWCARDCNT	=	0;
		}
	}

	/*******************************************************************
	 * 게임중 카드요청 RECV
	 *******************************************************************/
	public class		R_CARDREQUEST
	{
		public int									nSTEP				=		0;
		public int									nTIME				=		0;
		public int									nTIME_ALL			=		0;
		public stUSERID								stSUN				=		new stUSERID();
		public stALL_USER_CARD						stCARDDATA			=		new stALL_USER_CARD();

		/// <summary>
		/// Has the same shape as R_BATTINGSTART, with two Int32 time fields after the step byte:
		/// step, nTIME, nTIME_ALL, stUSERID, then stALL_USER_CARD.
		/// </summary>
		public R_CARDREQUEST(ByteBuffer[] bBuffer)
		{
			nSTEP				=		PKMAKER.get_Byte(bBuffer);
			nTIME				=		PKMAKER.get_Int32(bBuffer);
			nTIME_ALL			=		PKMAKER.get_Int32(bBuffer);
			stSUN.set(bBuffer);
			stCARDDATA.set(bBuffer);
		}
		~R_CARDREQUEST()
		{
		}
		public void clear()
		{
			nSTEP				=		0;
			nTIME				=		0;
			nTIME_ALL			=		0;
			stSUN.clear();
			stCARDDATA.clear();
		}
	}

	/*******************************************************************
	 * 게임중 게임우저들의 상태정보 RECV
	 *******************************************************************/
	public class R_USERGAMESTATE
	{

		public int									nSTEP = 0;
		public long									nANTE = 0;
		/// <summary>
		/// Starts null. The constructor relies on clear() to allocate the list before the loop adds
		/// entries.
		/// </summary>
		public List<stUSERSTATE>					lUserState = null;
		public int									nRemainTime = 0;

		/// <summary>
		/// clear() must run first. lUserState is initialised to null, and without the list that
		/// clear creates, the Add in the loop would throw NullReferenceException.
		/// </summary>
		public R_USERGAMESTATE(ByteBuffer[] bBuffer)
		{
			clear();

			nSTEP = PKMAKER.get_Byte(bBuffer);
			nANTE = PKMAKER.get_Int64(bBuffer);
			// The count comes after the Int64 ante.
			int nCNT = PKMAKER.get_Int32(bBuffer);
			for (int i = 0; i < nCNT; i++)
			{
				stUSERSTATE item = new stUSERSTATE();
				item.set(bBuffer);
				lUserState.Add(item);
			}
			// This Int32 follows the records, so the loop must consume exactly nCNT stUSERSTATE
			// records for this read to start at the right bytes.
			nRemainTime = PKMAKER.get_Int32(bBuffer);
		}
		~R_USERGAMESTATE()
		{
		}
		public void clear()
		{
			nSTEP = 0;
			nANTE = 0;
			lUserState = new List<stUSERSTATE>();
			nRemainTime = 0;
		}
	}
	/*******************************************************************
	 * 게임중 게임싱크 요청 SEND
	 *******************************************************************/
	public class		S_GAMESYNC
	{
		public	int		nSTEP		=	0;

		public S_GAMESYNC()
		{
			nSTEP		=	0;
		}
		public void send()
		{
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			// The payload is nSTEP alone, written as one byte.
			PKMAKER.make_Byte(kBB_SEND,	nSTEP);

			GameSocket.WritePacket((int)IssueCode.CTS_GAMESYNC, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_GAMESYNC()
		{
		}
		public void		clear()
		{
			nSTEP		=	0;
		}
	}

	/// <summary>
	/// Decodes a step byte followed by an Int32 time, the same two leading fields as R_GAMESTART.
	/// </summary>
	public class		R_GAMESYNC
	{
		public	int		nSTEP		=	0;
		public	int		nTIME		=	0;

		public R_GAMESYNC(ByteBuffer[] bBuffer)
		{
			nSTEP		=		PKMAKER.get_Byte(bBuffer);
			nTIME		=		PKMAKER.get_Int32(bBuffer);
		}
		~R_GAMESYNC()
		{
		}
		public void	clear()
		{
			nSTEP		=	0;
			nTIME		=	0;
		}
	}

	/*******************************************************************
	 * 게임끝 요청 SEND
	 *******************************************************************/
	public class		S_GAMEEND
	{
		public S_GAMEEND()
		{

		}
		public void		send()
		{
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			GameSocket.WritePacket((int)IssueCode.CTS_GAMEEND, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_GAMEEND()
		{
		}
		public void clear()
		{

		}
	}

	/// <summary>
	/// Decodes a step byte, an Int32 time and an Int32-counted list of stADVANCE_RESULT_INFO
	/// records. It has no clear method or finalizer, so a caller resets it by building a new
	/// instance.
	/// </summary>
	public class R_RESULT
	{
		public int											nSTEP					=		0;
		public int											nTIME					=		0;
		public List<stADVANCE_RESULT_INFO>					lRESULT					=		null;

		public R_RESULT(ByteBuffer[] bBuffer)
		{
			nSTEP					=	PKMAKER.get_Byte(bBuffer);
			nTIME					=	PKMAKER.get_Int32(bBuffer);

			int					nCNT		=		0;
			lRESULT		=		new List<stADVANCE_RESULT_INFO>();

			// A count of zero or a negative count leaves lRESULT as an empty list, never null.
			nCNT		=	PKMAKER.get_Int32(bBuffer);
			for(int i=0; i<nCNT; i++)
			{
				stADVANCE_RESULT_INFO		item		=	new stADVANCE_RESULT_INFO();
				item.set(bBuffer);

				lRESULT.Add(item);
			}
		}
	}


	/*******************************************************************
	 * 게임중 게임종료 요청 RECV
	 *******************************************************************/

	public class R_EXIT
	{
		public	int			byGotoFlag		=	0;
		public	string		szID			=	null;
		public string		szMsg			=	null;

		/// <summary>
		/// Reads a flag byte, then szID, then szMsg. The flag is read with get_Byte here, while the
		/// same-named field in S_OUTTOSESSION is sent as an Int32. There is no clear method.
		/// </summary>
		public R_EXIT(ByteBuffer[] bBuffer)
		{
			byGotoFlag	=		PKMAKER.get_Byte(bBuffer);
			szID		=		PKMAKER.get_String(bBuffer);
			szMsg		=		PKMAKER.get_String(bBuffer);

		}
	}

	/*******************************************************************
	 * 게임중 상태정보 RECV
	 *******************************************************************/
	public class R_EXITBOOTKING
	{
		public string										szID				=	null;
		public int											nEXIT				=	0;

		/// <summary>
		/// A string followed by a byte. R_EXITFLAG has the same layout and field names but is a
		/// separate class for a different message.
		/// </summary>
		public R_EXITBOOTKING(ByteBuffer[] bBuffer)
		{
			szID			=		PKMAKER.get_String(bBuffer);
			nEXIT			=		PKMAKER.get_Byte(bBuffer);
		}
		~R_EXITBOOTKING()
		{
		}
		public void clear()
		{
			szID			=		string.Empty;
			nEXIT			=		0;
		}
	}

	/*******************************************************************
	* 게임중 젝팟당첨 유저 알림 RECV
	*******************************************************************/
	public class R_JACKPOTOPEN
	{
		public string										szID			=	null;
		public int											nJOKBOIDX		=	0;
		public long											nMONEY			=	0;

		/// <summary>
		/// Reads szID, a one-byte nJOKBOIDX and an Int64 nMONEY. The money is kept as long to hold
		/// the full eight-byte value.
		/// </summary>
		public R_JACKPOTOPEN(ByteBuffer[] bBuffer)
		{
			szID			=		PKMAKER.get_String(bBuffer);
			nJOKBOIDX		=		PKMAKER.get_Byte(bBuffer);
			nMONEY			=		PKMAKER.get_Int64(bBuffer);
		}
		~R_JACKPOTOPEN()
		{
		}
		public void clear()
		{
			szID			=		string.Empty;
			nJOKBOIDX		=		0;
			nMONEY			=		0;
		}
	}

	/*******************************************************************
	 * 게임끝나고 게임방->방 으로 이동요청 SEND
	 *******************************************************************/
	public class		S_MOVEROOM
	{
		public S_MOVEROOM()
		{

		}
		public void		send()
		{
			// Empty payload; only the CTS_MOVEROOM code is sent.
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			GameSocket.WritePacket((int)IssueCode.CTS_MOVEROOM, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_MOVEROOM()
		{
		}
		public void clear()
		{

		}
	}

	/*******************************************************************
	 * 게임끝나고 게임방->방 으로 이동요청 에러 RECV
	 *******************************************************************/

	public class R_MOVEROOM
	{
		public string		szMSG		=	null;

		public R_MOVEROOM(ByteBuffer[] bBuffer)
		{
			// Reads a single string, which is the whole reply.
			szMSG		=	PKMAKER.get_String(bBuffer);
		}
		~R_MOVEROOM()
		{
		}
		public void clear()
		{
			szMSG		=	string.Empty;
		}
	}

	/*******************************************************************
	 * 게임중 이모티콘 보내기 SEND
	 *******************************************************************/

	public class		S_EMOTICONSEND
	{
		public	string		szID		=	null;
		public	int			nEINDEX		=	0;

		public S_EMOTICONSEND()
		{
			szID		=	string.Empty;
			nEINDEX		=	0;
		}
		/// <summary>
		/// Writes szID and then nEINDEX as one byte. R_EMOTICONSEND reads the same two fields in
		/// the same order.
		/// </summary>
		public void		send()
		{
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			PKMAKER.make_String(kBB_SEND, szID);
			PKMAKER.make_Byte(kBB_SEND, nEINDEX);

			GameSocket.WritePacket((int)IssueCode.CTS_EMOTICONSEND, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_EMOTICONSEND()
		{
		}
		public void clear()
		{
			szID		=	string.Empty;
			nEINDEX		=	0;
		}
	}

	/*******************************************************************
	 * 게임중 이모티콘 받기 RECV
	 *******************************************************************/
	public class R_EMOTICONSEND
	{
		public	string		szID			=	null;
		public	int			nEINDEX			=	0;

		/// <summary>
		/// A string and then a byte, mirroring the order S_EMOTICONSEND writes.
		/// </summary>
		public R_EMOTICONSEND(ByteBuffer[] bBuffer)
		{
			szID			=		PKMAKER.get_String(bBuffer);
			nEINDEX			=		PKMAKER.get_Byte(bBuffer);
		}
		~R_EMOTICONSEND()
		{
		}
		public void clear()
		{
			szID			=		string.Empty;
			nEINDEX			=		0;
		}
	}
	/*******************************************************************
	 * 게임중 종료하기 버튼 알림 RECV
	 *******************************************************************/
	public class R_EXITFLAG
	{
		public	string		szID			=	null;
		public	int			nEXIT			=	0;

		public R_EXITFLAG(ByteBuffer[] bBuffer)
		{
			szID			=		PKMAKER.get_String(bBuffer);
			nEXIT			=		PKMAKER.get_Byte(bBuffer);
		}

		~R_EXITFLAG()
		{
		}
		public void clear()
		{
			szID			=		string.Empty;
			nEXIT			=		0;
		}
	}
	/*******************************************************************
	 * 게임방 시작딜레이 알림 RECV
	 *******************************************************************/
	public class R_STARTDELAY
	{
		public	int			nTIME			=	0;

		/// <summary>
		/// The payload is a single Int32, nTIME.
		/// </summary>
		public R_STARTDELAY(ByteBuffer[] bBuffer)
		{
			nTIME			=		PKMAKER.get_Int32(bBuffer);
		}
		~R_STARTDELAY()
		{
		}
		public void clear()
		{
			nTIME			=		0;
		}
	}

	/*******************************************************************
	 * 게임방 비매너경고 신고하기 SEND
	 *******************************************************************/
	public class		S_WARNING_KICKOUT
	{
		public	int		nTYPE			=		0;
		public	string	szID			=		null;

		public S_WARNING_KICKOUT()
		{
			nTYPE	=		0;
			szID	=		string.Empty;
		}
		/// <summary>
		/// nTYPE goes out as a byte before the szID string. This byte-then-string order is the
		/// reverse of S_EMOTICONSEND, so the two layouts cannot be shared.
		/// </summary>
		public void		send()
		{
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			PKMAKER.make_Byte(kBB_SEND, nTYPE);
			PKMAKER.make_String(kBB_SEND, szID);

			GameSocket.WritePacket((int)IssueCode.CTS_WARNING_KICKOUT, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_WARNING_KICKOUT()
		{
		}
		public void clear()
		{
			nTYPE	=		0;
			szID	=		string.Empty;
		}
	}

	/*******************************************************************
	 * 게임방 비매너경고 알림 RECV
	 *******************************************************************/
	public class R_WARNING_MSG
	{
		public	string		szMSG	=		null;

		public R_WARNING_MSG(ByteBuffer[] bBuffer)
		{
			// Reads one string, the whole warning text.
			szMSG	=		PKMAKER.get_String(bBuffer);
		}
		~R_WARNING_MSG()
		{
		}
		public void clear()
		{
			szMSG	=		string.Empty;
		}
	}

	/*******************************************************************
	 * 인증서버 연결
	 *******************************************************************/
	public class R_CONNECTED
	{
		/// <summary>
		/// Reads nothing from bBuffer; building the object is all this message does.
		/// </summary>
		public R_CONNECTED(ByteBuffer[] bBuffer)
		{

		}
		~R_CONNECTED()
		{
		}
		public void	clear()
		{
		}
	}

	/// <summary>
	/// Fields are read only when send runs, so they must be set before it. szID and szPWD have no
	/// constructor defaults and stay null unless the caller assigns them.
	/// </summary>
	public class		S_CONNECTREQUEST
	{
		public string		szID				=	null;
		public string		szPWD				=	null;
		public int			nCHANNELNO			=	0;
		public int			nVERSION			=	0;
		public int			nOSTYPE				=	0;
		public int			loginKind			=	0;
		public int			isBot				=	0;

		public S_CONNECTREQUEST()
		{
		}
		/// <summary>
		/// The layout is szID, szPWD, Int32 nCHANNELNO, Int32 nVERSION, then nOSTYPE, loginKind and
		/// isBot as single bytes. The Int32 and byte fields are not interchangeable: the receiver
		/// reads by position.
		/// </summary>
		public void	send()
		{
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			PKMAKER.make_String(kBB_SEND, szID);
			PKMAKER.make_String(kBB_SEND, szPWD);
			PKMAKER.make_Int32(kBB_SEND, nCHANNELNO);
			PKMAKER.make_Int32(kBB_SEND, nVERSION);
			PKMAKER.make_Byte(kBB_SEND, nOSTYPE);
			PKMAKER.make_Byte(kBB_SEND, loginKind);
			PKMAKER.make_Byte(kBB_SEND, isBot);

			GameSocket.WritePacket((int)IssueCode.CTS_CONNECTREQUEST, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
	}

	public class R_CONNECTREQUEST
	{
		public	stUSERINFO	stINFO		= null;
		public	string		szUSERIP	= null;
		public	int			nChannelNo	= 0;
		public	int			nCHLV		= 0;
		public	string		szCHNNAME	= null;

		/// <summary>
		/// Reads a full stUSERINFO record first, then szUSERIP, an Int32 channel number, a one-byte
		/// nCHLV and szCHNNAME.
		/// </summary>
		public R_CONNECTREQUEST(ByteBuffer[] bBuffer)
		{
			stINFO		=	new stUSERINFO();
			stINFO.set(bBuffer);
			szUSERIP	=	PKMAKER.get_String(bBuffer);
			nChannelNo	=	PKMAKER.get_Int32(bBuffer);
			nCHLV		=	PKMAKER.get_Byte(bBuffer);
			szCHNNAME	=	PKMAKER.get_String(bBuffer);
		}
		~R_CONNECTREQUEST()
		{
		}
		/// <summary>
		/// Resets the scalar fields but leaves stINFO as decoded.
		/// </summary>
		public void	clear()
		{
			szUSERIP	=	string.Empty;
			nChannelNo	=	0;
			nCHLV		=	0;
			szCHNNAME	=	string.Empty;
		}
	}

	public class R_CONNECTREQUESTERROR
	{
		public string		szERRMSG	= null;

		public R_CONNECTREQUESTERROR(ByteBuffer[] bBuffer)
		{
			// Reads one string, the error text.
			szERRMSG	= PKMAKER.get_String(bBuffer);			
		}
		~R_CONNECTREQUESTERROR()
		{
		}
		public void	clear()
		{
			szERRMSG = string.Empty;
		}
	}

	public class S_DISCONNECTED
	{
		public S_DISCONNECTED()
		{
		}
		public void send()
		{
			// Empty payload; only the CTS_DISCONNECTED code is sent.
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			GameSocket.WritePacket((int)IssueCode.CTS_DISCONNECTED, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_DISCONNECTED()
		{

		}
		public void clear()
		{

		}
	}

	public class S_PING
	{
		public S_PING()
		{

		}
		public void send()
		{
			// Sends CTS_PING with an empty payload, and R_PING likewise reads nothing from its
			// buffer.
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			GameSocket.WritePacket((int)IssueCode.CTS_PING, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_PING()
		{

		}
		public void clear()
		{

		}
	}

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
	}


	/*******************************************************************
 * 채널입장시 현재 방목록 RECV
 *******************************************************************/
	public class		R_ROOMLIST
	{
		public List<stGAMEROOMINFO>		lROOMS	= null;

		/// <summary>
		/// Reads an Int32 room count, then that many stGAMEROOMINFO records. A count of 0 or less
		/// gives an empty, non-null list.
		/// </summary>
		public R_ROOMLIST(ByteBuffer[] bBuffer)
		{
			int		i = 0;

			lROOMS = new List<stGAMEROOMINFO>();

			i				=		PKMAKER.get_Int32(bBuffer);
			for (int j = 0; j < i; j++)
			{
				stGAMEROOMINFO	stGRI	=	new stGAMEROOMINFO();
				stGRI.set(bBuffer);

				lROOMS.Add(stGRI);
			}
		}
		~R_ROOMLIST()
		{
		}
		/// <summary>
		/// Calls clear on each stGAMEROOMINFO before emptying the list, so room objects still
		/// referenced elsewhere are reset too rather than just removed from lROOMS.
		/// </summary>
		public void	clear()
		{
			for (int i = 0; i < lROOMS.Count; i++)
			{
				stGAMEROOMINFO	stGRI	=	lROOMS[i];
				stGRI.clear();
			}
			lROOMS.Clear();
		}
	}

	public class R_ADDROOMLIST
	{
		public List<stGAMEROOMINFO> lROOMS = null;

		/// <summary>
		/// Same wire layout and parsing as R_ROOMLIST, built from a different message.
		/// </summary>
		public R_ADDROOMLIST(ByteBuffer[] bBuffer)
		{
			int i = 0;

			lROOMS = new List<stGAMEROOMINFO>();

			i = PKMAKER.get_Int32(bBuffer);
			for (int j = 0; j < i; j++)
			{
				stGAMEROOMINFO stGRI = new stGAMEROOMINFO();
				stGRI.set(bBuffer);

				lROOMS.Add(stGRI);
			}
		}
		~R_ADDROOMLIST()
		{
		}
		/// <summary>
		/// Resets each room and then empties the list, as R_ROOMLIST.clear does.
		/// </summary>
		public void clear()
		{
			for (int i = 0; i < lROOMS.Count; i++)
			{
				stGAMEROOMINFO stGRI = lROOMS[i];
				stGRI.clear();
			}
			lROOMS.Clear();
		}
	}

	public class		S_ROOMCREATE
	{
		public	string		szNAME			=	null;
		public	string		szPWD			=	null;
		public	int			nMAX			=	0;
		public	int			nRULE1			=	0;
		public	int			nRULE2			=	0;
		public	int			nRULE3			=	0;
		public	int			nRULE4			=	0;
		public	int			nRULE5			=	0;
		public	long		nPANMONEY		=	0;

		/// <summary>
		/// The constructor and clear set the same defaults: empty name and password, and zero for
		/// every number.
		/// </summary>
		public S_ROOMCREATE()
		{
			szNAME			=	string.Empty;
			szPWD			=	string.Empty;
			nMAX			=	0;
			nRULE1			=	0;
			nRULE2			=	0;
			nRULE3			=	0;
			nRULE4			=	0;
			nRULE5			=	0;
			nPANMONEY		=	0;
		}
		/// <summary>
		/// The layout is two strings (szNAME, szPWD), six single bytes (nMAX and nRULE1 to nRULE5),
		/// then nPANMONEY as Int64. Only nPANMONEY is wider than a byte.
		/// </summary>
		public void		send()
		{
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			PKMAKER.make_String(kBB_SEND, szNAME);
			PKMAKER.make_String(kBB_SEND, szPWD);
			PKMAKER.make_Byte(kBB_SEND, nMAX);
			PKMAKER.make_Byte(kBB_SEND, nRULE1);
			PKMAKER.make_Byte(kBB_SEND, nRULE2);
			PKMAKER.make_Byte(kBB_SEND, nRULE3);
			PKMAKER.make_Byte(kBB_SEND, nRULE4);
			PKMAKER.make_Byte(kBB_SEND, nRULE5);
			PKMAKER.make_Int64(kBB_SEND, nPANMONEY);

			GameSocket.WritePacket((int)IssueCode.CTS_ROOMCREATE, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_ROOMCREATE()
		{

		}
		public void	clear()
		{
			szNAME			=	string.Empty;
			szPWD			=	string.Empty;
			nMAX			=	0;
			nRULE1			=	0;
			nRULE2			=	0;
			nRULE3			=	0;
			nRULE4			=	0;
			nRULE5			=	0;
			nPANMONEY		=	0;
		}
	}

	/*******************************************************************
	 * 방생성요청 실패 ALL RECV
	 *******************************************************************/

	public class R_ROOMCREATEERROR
	{
		public	string		szERRMSG	= null;

		public R_ROOMCREATEERROR(ByteBuffer[] bBuffer)
		{
			// Reads one string, the error text.
			szERRMSG	=	PKMAKER.get_String(bBuffer);
		}
		~R_ROOMCREATEERROR()
		{
		}
		public void	clear()
		{
			szERRMSG	=	string.Empty;
		}
	}

	/*******************************************************************
 * 방 1개 생성 ALL RECV
 *******************************************************************/
	public class R_ROOMONEINSERT
	{
		public stGAMEROOMINFO	stROOM	=	null;

		/// <summary>
		/// One stGAMEROOMINFO with no count prefix, unlike the list messages.
		/// </summary>
		public R_ROOMONEINSERT(ByteBuffer[] bBuffer)
		{
			stROOM		=	new stGAMEROOMINFO();
			stROOM.set(bBuffer);
		}
		~R_ROOMONEINSERT()
		{
		}
		public void	clear()
		{
			// Resets the record in place; stROOM stays the same object.
			stROOM.clear();
		}
	}

	/*******************************************************************
 * 방 1개 삭제 ALL RECV
 *******************************************************************/
	public class R_ROOMONEDELETE
	{
		public	int		nNO		=	0;

		/// <summary>
		/// A deletion carries only the Int32 room number, so the receiver has to find the room by
		/// nNO.
		/// </summary>
		public R_ROOMONEDELETE(ByteBuffer[] bBuffer)
		{
			nNO		=	PKMAKER.get_Int32(bBuffer);
		}
		~R_ROOMONEDELETE()
		{
		}

		public void	clear()
		{
			nNO		=	0;
		}
	}

	/*******************************************************************
 * 방 정보수정 ALL RECV
 *******************************************************************/
	public class R_ROOMMOD
	{
		public stGAMEROOMINFO stROOM = null;

		/// <summary>
		/// Same single-record layout as R_ROOMONEINSERT.
		/// </summary>
		public R_ROOMMOD(ByteBuffer[] bBuffer)
		{
			stROOM = new stGAMEROOMINFO();
			stROOM.set(bBuffer);
		}
		~R_ROOMMOD()
		{
		}
		public void clear()
		{
			stROOM.clear();
		}
	}

	/*******************************************************************
	 * 방 초대 RECV
	 *******************************************************************/
	public class R_ROOMINVITE
	{
		public	stUSERINFO	stUSER			=	null;
		public string		szCHANNELNAME	= null;
		public int			nROOMNO			= 0;
		public string		szPWD			= null;
		public string		szNAME			= null;
		public long			nPANMONEY		= 0;
		public long			nMIN_LIMIT		= 0;
		public long			nMAX_LIMIT		= 0;
		public int			nRULE1			= 0;
		public int			nRULE2			= 0;
		public int			nRULE3			= 0;
		public int			nRULE4			= 0;
		public int			nRULE5			= 0;

		/// <summary>
		/// The wire order is a stUSERINFO record, the channel name, an Int32 room number, the
		/// password, the room name, three Int64 amounts (nPANMONEY, nMIN_LIMIT, nMAX_LIMIT) and
		/// five rule bytes. This order differs from the one S_ROOMCREATE sends.
		/// </summary>
		public R_ROOMINVITE(ByteBuffer[] bBuffer)
		{
			stUSER				=	new stUSERINFO();
			stUSER.set(bBuffer);

			szCHANNELNAME		=	PKMAKER.get_String(bBuffer);
			nROOMNO				=	PKMAKER.get_Int32(bBuffer);
			szPWD				=	PKMAKER.get_String(bBuffer);
			szNAME				=	PKMAKER.get_String(bBuffer);
			nPANMONEY			=	PKMAKER.get_Int64(bBuffer);
			nMIN_LIMIT			=	PKMAKER.get_Int64(bBuffer);
			nMAX_LIMIT			=	PKMAKER.get_Int64(bBuffer);
			nRULE1				=	PKMAKER.get_Byte(bBuffer);
			nRULE2				=	PKMAKER.get_Byte(bBuffer);
			nRULE3				=	PKMAKER.get_Byte(bBuffer);
			nRULE4				=	PKMAKER.get_Byte(bBuffer);
			nRULE5				=	PKMAKER.get_Byte(bBuffer);
		}
		~R_ROOMINVITE()
		{
		}
		/// <summary>
		/// Leaves stUSER untouched and resets every other field.
		/// </summary>
		public void	clear()
		{
			szCHANNELNAME		=	string.Empty;
			nROOMNO				=	0;
			szPWD				=	string.Empty;
			szNAME				=	string.Empty;
			nPANMONEY			=	0;
			nMIN_LIMIT			=	0;
			nMAX_LIMIT			=	0;
			nRULE1				=	0;
			nRULE2				=	0;
			nRULE3				=	0;
			nRULE4				=	0;
			nRULE5				=	0;
		}
	}

	/*******************************************************************
	 * 유저의 정보를 요청 SEND
	 *******************************************************************/
	public class		S_USERINFOREQUEST
	{
		public	string		szID			=	null;

		public S_USERINFOREQUEST()
		{
			szID	=	string.Empty;
		}
		public void	send()
		{
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			// The payload is one string, the requested ID.
			PKMAKER.make_String(kBB_SEND, szID);

			GameSocket.WritePacket((int)IssueCode.CTS_USERINFOREQUEST, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_USERINFOREQUEST()
		{
		}
		public void	clear()
		{
			szID	=	string.Empty;
		}
	}

	/*******************************************************************
	 * 유저의 정보를 요청의 결과  RECV
	 *******************************************************************/
	public class R_USERINFOREQUEST
	{
		public stUSERINFO		stUSER	=	null;

		/// <summary>
		/// Decodes a single stUSERINFO record.
		/// </summary>
		public R_USERINFOREQUEST(ByteBuffer[] bBuffer)
		{
			stUSER	=	new stUSERINFO();
			stUSER.set(bBuffer);
		}
		~R_USERINFOREQUEST()
		{
		}
		public void clear()
		{
		}
	}


	/*******************************************************************
	 * 유저의 정보를 요청의 결과 실패  RECV
	 *******************************************************************/
	public class R_USERINFOREQUESTERROR
	{
		public	string		szERRMSG	=	null;

		public R_USERINFOREQUESTERROR(ByteBuffer[] bBuffer)
		{
			szERRMSG	=	PKMAKER.get_String(bBuffer);
		}
		~R_USERINFOREQUESTERROR()
		{
		}
		public void	clear()
		{
			szERRMSG	=	string.Empty;
		}
	}

	/*******************************************************************
	 * 유저의 정보 갱신시청 SEND
	 *******************************************************************/
	public class		S_USERINFOREFRESH
	{
		public S_USERINFOREFRESH()
		{
		}
		public void		send()
		{
			// Empty payload; only the CTS_USERINFOREFRESH code is sent.
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			GameSocket.WritePacket((int)IssueCode.CTS_USERINFOREFRESH, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_USERINFOREFRESH()
		{
		}
		public void	clear()
		{
		}
	}

	/*******************************************************************
	 * 유저의 정보 변경알림 RECV
	 *******************************************************************/
	public class R_USERINFOMOD
	{
		public	stUSERINFO		stUSER	=	null;

		/// <summary>
		/// Same single-record layout as R_USERINFOREQUEST.
		/// </summary>
		public R_USERINFOMOD(ByteBuffer[] bBuffer)
		{
			stUSER	=	new stUSERINFO();
			stUSER.set(bBuffer);
		}
		~R_USERINFOMOD()
		{
		}
		public void clear()
		{
		}
	}

	/*******************************************************************
	 * 초대받기 설정 보내기 SEND
	 *******************************************************************/
	public class		S_INVITESETUP
	{
		public	int			nINVITE			=	0;

		public S_INVITESETUP()
		{
			nINVITE		=	0;
		}
		public void	send()
		{
			ByteBuffer		kBB_SEND		=		new ByteBuffer();

			// nINVITE goes out as one byte.
			PKMAKER.make_Byte(kBB_SEND, nINVITE);

			GameSocket.WritePacket((int)IssueCode.CTS_INVITESETUP, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		~S_INVITESETUP()
		{

		}
		public void clear()
		{
			nINVITE		=	0;
		}
	}

	/*******************************************************************
	 * 앤티정보 ALL RECV
	 *******************************************************************/
	public class R_ANTE
	{
		public List<stANTE_INFO>		lANTE	=	null;

		/// <summary>
		/// Reads an Int32 count followed by that many stANTE_INFO records. A count of 0 or less
		/// gives an empty, non-null list.
		/// </summary>
		public R_ANTE(ByteBuffer[] bBuffer)
		{
			int		i = 0;

			lANTE = new List<stANTE_INFO>();

			i				=		PKMAKER.get_Int32(bBuffer);
			for (int j = 0; j < i; j++)
			{
				stANTE_INFO	stAI	=	new stANTE_INFO();
				stAI.set(bBuffer);

				lANTE.Add(stAI);
			}
		}
		~R_ANTE()
		{
		}
		/// <summary>
		/// Calls clear on each entry and then empties the list, as R_ROOMLIST.clear does.
		/// </summary>
		public void	clear()
		{
			for (int i = 0; i < lANTE.Count; i++)
			{
				stANTE_INFO	stAI	=	lANTE[i];
				stAI.clear();
			}
			lANTE.Clear();
		}
	}

	/*******************************************************************
	 * 메세지를 모달팝업으로 띄우기 RECV
	 *******************************************************************/
	public class R_MSGPOPUP
	{
		public string		szCMSG	=	null;

		public R_MSGPOPUP(ByteBuffer[] bBuffer)
		{
			// Reads one string, the popup text.
			szCMSG	=	PKMAKER.get_String(bBuffer);
		}
		~R_MSGPOPUP()
		{
		}
		public void clear()
		{
			szCMSG	=	string.Empty;
		}
	}

	/*******************************************************************
	 * 업데이트 RECV
	 *******************************************************************/
	public class R_UPDATE
	{
		public string		szCMSG	=	null;
		public string		szURL	=	null;

		public R_UPDATE(ByteBuffer[] bBuffer)
		{
			// Two strings, szCMSG then szURL.
			szCMSG		=	PKMAKER.get_String(bBuffer);
			szURL		=	PKMAKER.get_String(bBuffer);
		}
		~R_UPDATE()
		{
		}
		public void clear()
		{
			szCMSG		=	string.Empty;
			szURL		=	string.Empty;
		}
	}

	/*******************************************************************
	 * 접속종료 RECV
	 *******************************************************************/

	public class R_GOTO_INFO
	{
		public	string		szCMSG	=	null;
		public	string		szIP	=	null;
		public	int			nPORT	=	0;
		public	int			nCHNO	=	0;

		public R_GOTO_INFO(ByteBuffer[] bBuffer)
		{
			// Reads a message string and a host string, then two Int32 values in the order nPORT,
			// nCHNO.
			szCMSG	=	PKMAKER.get_String(bBuffer);
			szIP	=	PKMAKER.get_String(bBuffer);
			nPORT	=	PKMAKER.get_Int32(bBuffer);
			nCHNO	=	PKMAKER.get_Int32(bBuffer);
		}
		~R_GOTO_INFO()
		{
		}
		public void clear()
		{
			szCMSG	=	string.Empty;
			szIP	=	string.Empty;
			nPORT	=	0;
			nCHNO	=	0;
		}
	}

	/*******************************************************************
	 * 방리스트 요청 SEND
	 *******************************************************************/
	public class		S_REFRESH_ROOMLIST
	{
		public S_REFRESH_ROOMLIST()
		{

		}
		public void		send()
		{
			// Empty payload, sent under CTS_REFRESH_ROOMLIST. Unlike most send classes here, this
			// one has no finalizer.
			ByteBuffer		kBB_SEND		=		new ByteBuffer();
			GameSocket.WritePacket((int)IssueCode.CTS_REFRESH_ROOMLIST, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
		public void		clear()
		{

		}
	}

	#endregion
}
