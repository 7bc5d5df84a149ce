/*
 * Defines the binary messages the client exchanges with a game server, plus the record types
 * nested inside them. Each class with a send method writes its public fields into a new ByteBuffer
 * with PKMAKER or SerializeUtil writers, then passes the buffer's array, its _nAddPos count and a
 * protocol id to the static GameSocket.WritePacket. Each class whose constructor takes a
 * ByteBuffer[] reads its fields there with PKMAKER readers. Each reader continues where the
 * previous one stopped, so the call order is the wire layout. The record classes in the CS
 * namespace pair set, which reads from a ByteBuffer[], with get, which writes into a ByteBuffer.
 * The two mirror each other field for field, and every list travels as an Int32 count followed by
 * its elements.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using LitJson;

//////////////////////입력//////////////////
public class S_SENDMESSAGE
{
    public string message;
    /// <summary>
    /// Starts as an empty list, so send works with no recipients. It goes on the wire before the
    /// message text.
    /// </summary>
    public List<string> nickList = new List<string>();

    public S_SENDMESSAGE() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        // SerializeUtil.getString is the write side here, following the same naming as the get
        // methods below. Swapping this line with the next one would change the payload layout the
        // server parses.
        SerializeUtil.getString(nickList, writedBuffer);
        PKMAKER.make_String(writedBuffer, message);
        // Every send in this document ends the same way: the protocol id cast to short, the
        // buffer's backing array, and _nAddPos as the count to send.
        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_SENDMESSAGE_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}

public class S_DELSENDMESSAGE
{
    /// <summary>
    /// The only payload field. It is written as an Int64 with no other framing.
    /// </summary>
    public Int64 msgIdx;
    public S_DELSENDMESSAGE() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        PKMAKER.make_Int64(writedBuffer, msgIdx);
        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_DEL_SENDMESSAGE_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}

public class S_DELRECVMESSAGE
{
    public Int64 msgIdx;
    public S_DELRECVMESSAGE() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        PKMAKER.make_Int64(writedBuffer, msgIdx);
        // The payload is identical to S_DELSENDMESSAGE's; only the protocol id tells the two
        // deletions apart.
        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_DEL_RECVMESSAGE_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}

public class S_GET_SENDMESSAGE
{
    public S_GET_SENDMESSAGE() { }

    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();
        
        // No writer runs before this call, so the request carries its protocol id and nothing
        // else. The same holds for the other parameterless requests below.
        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_GET_SENDMESSAGE_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}

/////////////////////출력/////////////////////
public class R_GET_SENDMESSAGE
{
    /// <summary>
    /// Created at construction, so the constructor only has to fill it through
    /// SerializableList.set.
    /// </summary>
    public SerializableList<stMessage> messagesList = new SerializableList<stMessage>();

    public R_GET_SENDMESSAGE(ByteBuffer[] bBuffer)
    {
        // The whole payload is one serialized list of stMessage, read through
        // SerializableList.set.
        messagesList.set(bBuffer);
    }
}

public class S_GET_RECVMESSAGE
{
    public S_GET_RECVMESSAGE() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_GET_RECVMESSAGE_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}

/////////////////////출력/////////////////////
public class R_GET_RECVMESSAGE
{
    public SerializableList<stMessage> messagesList = new SerializableList<stMessage>();

    public R_GET_RECVMESSAGE(ByteBuffer[] bBuffer)
    {
        // Same layout as R_GET_SENDMESSAGE. The two classes differ only in which response they are
        // built for.
        messagesList.set(bBuffer);
    }
}

public class R_DELETEFRIEND
{
    public string friendID;

    public R_DELETEFRIEND(ByteBuffer[] bBuffer)
    {
        // The payload is a single string; nothing else is read after it.
        friendID = PKMAKER.get_String(bBuffer);
    }
}

public class R_DELMESSAGEBLOCKUSER
{
    public string targetID;

    public R_DELMESSAGEBLOCKUSER(ByteBuffer[] bBuffer)
    {
        targetID = PKMAKER.get_String(bBuffer);
    }
}

public class R_DELSENDMESSAGE
{
    public Int64 msgIdx;

    public R_DELSENDMESSAGE(ByteBuffer[] bBuffer)
    {
        // A single Int64 read, matching the Int64 that S_DELSENDMESSAGE writes.
        msgIdx = PKMAKER.get_Int64(bBuffer);
    }
}

public class R_DELRECVMESSAGE
{
    public Int64 msgIdx;

    public R_DELRECVMESSAGE(ByteBuffer[] bBuffer)
    {
        msgIdx = PKMAKER.get_Int64(bBuffer);
    }
}

///////////////////입력///////////////////////
public class S_GETPROFILE
{
    public string id;
    public S_GETPROFILE() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        // The id is the only field, written as a PKMAKER string.
        PKMAKER.make_String(writedBuffer, id);
        
        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_GETPROFILE_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}
///////////////////출력///////////////////////
public class R_GETPROFILE
{
    public string id;
    public string facebookID;
    public string nickName;
    public int sex;
    public int level;
    public Int64 chip;
    public Int64 candy;
    public int likeCnt;
    /// <summary>
    /// The field carries the same name as its type, which C# allows. Both histories are read with
    /// the same set, one after the other.
    /// </summary>
    public stPlayHistory stPlayHistory = new stPlayHistory();
    public stPlayHistory todayHistory = new stPlayHistory();
    public SerializableList<stActivecon> activeconList = new SerializableList<stActivecon>();

    /// <summary>
    /// The read order is id, facebookID, nickName, three numbers, the two histories and the
    /// activecon list. The Int32 and Int64 widths here must match the server's field widths
    /// exactly, or every later field is read from the wrong offset.
    /// </summary>
    public R_GETPROFILE(ByteBuffer[] bBuffer)
    {
        id = PKMAKER.get_String(bBuffer);
        facebookID = PKMAKER.get_String(bBuffer);
        nickName = PKMAKER.get_String(bBuffer);
        sex = PKMAKER.get_Int32(bBuffer);
        level = PKMAKER.get_Int32(bBuffer);
        chip = PKMAKER.get_Int64(bBuffer);
        candy = PKMAKER.get_Int64(bBuffer);
        likeCnt = PKMAKER.get_Int32(bBuffer);
        stPlayHistory.set(bBuffer);
        todayHistory.set(bBuffer);
        // The list comes last, so any field added to this response must be read after it unless
        // the server layout changes too.
        activeconList.set(bBuffer);
    }
}

///////////////////입력///////////////////////
public class S_SAVEOPTION
{
    public string lang;
    public int blockInviteGame;
    public int blockRequestFriend;
    public int blockMessageAll;

    public S_SAVEOPTION() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();
        
        PKMAKER.make_String(writedBuffer, lang);
        // The three option flags are ints but go out through make_Byte, not make_Int32. The server
        // must read them at byte width.
        PKMAKER.make_Byte(writedBuffer, blockInviteGame);
        PKMAKER.make_Byte(writedBuffer, blockRequestFriend);
        PKMAKER.make_Byte(writedBuffer, blockMessageAll);

        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_SAVEOPTION_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}

///////////////////입력///////////////////////
public class S_GETPURCHASEHISTORY
{
    public S_GETPURCHASEHISTORY() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_GET_PURCHASE_HISTORY_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}
///////////////////출력///////////////////////
public class R_GETPURCHASEHISTORY
{
    /// <summary>
    /// Created fresh in the constructor and filled in wire order.
    /// </summary>
    public List<stGetPurchaseHistory> getPurchaseHistoryList;

    public R_GETPURCHASEHISTORY(ByteBuffer[] bBuffer)
    {
        int cnt = 0;
        getPurchaseHistoryList = new List<stGetPurchaseHistory>();

        // The count prefix decides how many records follow. A count of zero or below leaves the
        // list empty and reads nothing more.
        cnt = PKMAKER.get_Int32(bBuffer);

        for (int i = 0; i < cnt; i++)
        {
            stGetPurchaseHistory stGetPurchaseHistory = new stGetPurchaseHistory();
            // Each record's set consumes its own fields before the next iteration begins, so the
            // records must lie back to back in the payload.
            stGetPurchaseHistory.set(bBuffer);
            getPurchaseHistoryList.Add(stGetPurchaseHistory);
        }
    }

    /// <summary>
    /// Each entry is reset through its own clear before the list is emptied.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < getPurchaseHistoryList.Count; i++)
        {
            stGetPurchaseHistory stGetPurchaseHistory = getPurchaseHistoryList[i];
            stGetPurchaseHistory.clear();
        }

        getPurchaseHistoryList.Clear();
    }
}

public class S_BUYNORMALITEM
{
    public int shopIndex;

    public S_BUYNORMALITEM() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        // shopIndex is written as a four-byte Int32.
        PKMAKER.make_Int32(writedBuffer, shopIndex);

        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_BUY_STORE_NORMAL_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}

///////////////////입력///////////////////////
public class S_LOBBYQUICKSTART
{
    public S_LOBBYQUICKSTART() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_INTOCHANNELBYQUICK_REQ, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}

///////////////////출력///////////////////////
public class R_LOBBYQUICKSTART
{
    /// <summary>
    /// The room number and ante are read in that order, as Int32 then Int64.
    /// </summary>
    public int roomNo;
    public Int64 ante;
    public R_LOBBYQUICKSTART(ByteBuffer[] bBuffer)
    {
        roomNo = PKMAKER.get_Int32(bBuffer);
        ante = PKMAKER.get_Int64(bBuffer);
    }
}

public class R_DISCONNECTINFO
{
    public string gCode;
    public string szIP;
    public int nPORT;
    public int nCHNO;
    public int nRoomNo;

    /// <summary>
    /// The fields are read as code string, address string, then three Int32 values for port,
    /// channel number and room number.
    /// </summary>
    public R_DISCONNECTINFO(ByteBuffer[] bBuffer)
    {
        gCode = PKMAKER.get_String(bBuffer);
        szIP = PKMAKER.get_String(bBuffer);
        nPORT = PKMAKER.get_Int32(bBuffer);
        nCHNO = PKMAKER.get_Int32(bBuffer);
        nRoomNo = PKMAKER.get_Int32(bBuffer);
    }
}

public class S_REQ_INTO_CHANNEL
{
    public int nCHNO;
    public int nCHLV;

    public S_REQ_INTO_CHANNEL() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        // The channel number goes out before nCHLV, both as Int32.
        PKMAKER.make_Int32(writedBuffer, nCHNO);
        PKMAKER.make_Int32(writedBuffer, nCHLV);
        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_REQ_INTO_CHANNEL, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}
public class R_REQ_INTO_CHANNEL
{
    public string szIP;
    public int nPORT;
    public int nCHNO;

    public R_REQ_INTO_CHANNEL(ByteBuffer[] bBuffer)
    {
        // A success reply carries an address string, a port and a channel number. The error reply
        // below carries only one string.
        szIP = PKMAKER.get_String(bBuffer);
        nPORT = PKMAKER.get_Int32(bBuffer);
        nCHNO = PKMAKER.get_Int32(bBuffer);
    }
}

public class R_REQ_INTO_CHANNEL_ERR
{

    public string szCMSG;
    public R_REQ_INTO_CHANNEL_ERR(ByteBuffer[] bBuffer)
    {
        // The entire error payload is this single string.
        szCMSG = PKMAKER.get_String(bBuffer);
    }
}

public class S_INVITEFACEBOOK
{
    public string facebookID;
    public S_INVITEFACEBOOK() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        // The ID string is the only field sent with PTCL_INVITE_FRIEND.
        PKMAKER.make_String(writedBuffer, facebookID);
        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_INVITE_FRIEND, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}
public class R_INVITEFACEBOOK
{
    public string facebookID;
    public int result;

    public R_INVITEFACEBOOK(ByteBuffer[] bBuffer)
    {
        // The reply echoes an ID string followed by an Int32 result.
        facebookID = PKMAKER.get_String(bBuffer);
        result = PKMAKER.get_Int32(bBuffer);
    }
}

public class S_REQFACEBOOKACCOUNT
{
    public string facebookID;
    public string facebookAccessToken;
    public S_REQFACEBOOKACCOUNT() { }
    public void send()
    {
        ByteBuffer writedBuffer = new ByteBuffer();

        PKMAKER.make_String(writedBuffer, facebookID);
        // The access token follows the ID as a second PKMAKER string in the same payload.
        PKMAKER.make_String(writedBuffer, facebookAccessToken);

        GameSocket.WritePacket((short)CSBaccarat.INSIDEPROTOCOL.PTCL_REQFACEBOOKACCOUNT, writedBuffer.array(), (int)writedBuffer._nAddPos);
    }
}
public class R_REQFACEBOOKACCOUNT
{
    public int result;
    public string nickname;
    public Int64 chip;
    public Int64 candy;

    public R_REQFACEBOOKACCOUNT(ByteBuffer[] bBuffer)
    {
        // The result comes first here, unlike R_INVITEFACEBOOK, where the ID precedes it.
        result = PKMAKER.get_Int32(bBuffer);
        nickname = PKMAKER.get_String(bBuffer);
        chip = PKMAKER.get_Int64(bBuffer);
        candy = PKMAKER.get_Int64(bBuffer);
    }
}

public class R_INFO_MAINHOME
{
    public stMAINHOME mainHome = new stMAINHOME();

    public R_INFO_MAINHOME(ByteBuffer[] bBuffer)
    {
        // All parsing is delegated to stMAINHOME.set.
        mainHome.set(bBuffer);
    }
}
namespace CS
{
    ///////////////////////////////////////////
    public class stLineResult
    {

        /// <summary>
        /// stLineResult holds one user's outcome on one line. On the wire the user id comes first,
        /// then point, money and a one-byte flag.
        /// </summary>
        public int nLinePoint;
        public Int64 nMoney;
        public int isBackrupt;//쪽박
        public stUSERID stUserID = new stUSERID();

        public stLineResult()
        {
            // The constructor calls clear, so a new instance starts with nMoney at -1, not 0.
            clear();
        }

        public void set(ByteBuffer[] bBuffer)
        {
            stUserID.set(bBuffer);
            nLinePoint = PKMAKER.get_Int32(bBuffer);
            nMoney = PKMAKER.get_Int64(bBuffer);
            // isBackrupt is stored as an int but read with get_Byte, so it occupies one byte on
            // the wire.
            isBackrupt = PKMAKER.get_Byte(bBuffer);
        }

        /// <summary>
        /// get writes exactly what set reads, in the same order. Writing with get and reading the
        /// result with set reproduces the fields.
        /// </summary>
        public void get(ByteBuffer bBuffer)
        {
            stUserID.get(bBuffer);
            PKMAKER.make_Int32(bBuffer, nLinePoint);
            PKMAKER.make_Int64(bBuffer, nMoney);
            PKMAKER.make_Byte(bBuffer, isBackrupt);
        }

        public void clear()
        {
            stUserID.clear();
            nLinePoint = 0;
            // -1 stays in nMoney until set overwrites it with the received value.
            nMoney = -1;
            isBackrupt = 0;
        }
    };

    /// <summary>
    /// stCARDINFO is three int fields, each carried as one byte, in the order number, kind, then
    /// nJOKBO.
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
            // All three reads are byte-wide, so one card costs three bytes in the payload.
            nCARDNUM = PKMAKER.get_Byte(bBuffer);
            nCARDKIND = PKMAKER.get_Byte(bBuffer);
            nJOKBO = PKMAKER.get_Byte(bBuffer);
        }

        public void get(ByteBuffer bBuffer)
        {
            PKMAKER.make_Byte(bBuffer, nCARDNUM);
            PKMAKER.make_Byte(bBuffer, nCARDKIND);
            PKMAKER.make_Byte(bBuffer, nJOKBO);
        }

        public void clear()
        {
            nCARDNUM = 0;
            nCARDKIND = 0;
            nJOKBO = 0;
        }
    };

    /// <summary>
    /// stCARDINDEX is a single int carried as one byte. The lists of stCardAndJokbo use it for
    /// their index entries.
    /// </summary>
    public class stCARDINDEX
    {
        public int nCARDINDEX;
        public stCARDINDEX()
        {
            nCARDINDEX = 0;
        }

        ~stCARDINDEX()
        {
        }

        public void set(ByteBuffer[] bBuffer)
        {
            nCARDINDEX = PKMAKER.get_Byte(bBuffer);
        }

        public void get(ByteBuffer bBuffer)
        {
            PKMAKER.make_Byte(bBuffer, nCARDINDEX);
        }

        public void clear()
        {
            nCARDINDEX = 0;
        }
    };
    ///////////////////////////////////////////
    public class stCardAndJokbo
    {

        /// <summary>
        /// Replaced with a new stUSERID by clear, which the constructor calls, so it is never null
        /// after construction.
        /// </summary>
        public stUSERID stUserID; //사용자ID

        public int nFrontJokbo; //앞라인조합 ( 하이,원페어,스리카드,포카드..)
        public List<stCARDINDEX> vtFrontJokbo; //앞라인카드인덱스
        public int byIsFrontArrange; //앞라인족보배열을했는지여부
        public int nMiddleJokbo; //가운데조합 ( 하이,원페어,스리카드,포카드..)
        public List<stCARDINDEX> vtMiddleJokbo; //가운데카드인덱스
        public int byIsMiddleArrange; //가운데라인족보배열을했는지여부
        public int nBackJokbo; //뒷라인조합 ( 하이,원페어,스리카드,포카드..)
        public List<stCARDINDEX> vtBackJokbo; //뒷라인카드인덱스
        public int byIsBackArrange; //뒷라인족보배열을했는지여부

        /// <summary>
        /// vtCard holds full stCARDINFO records. The other lists hold stCARDINDEX entries only.
        /// </summary>
        public List<stCARDINFO> vtCard; //카드정보

        public int nSpecialJokbo;
        public List<stCARDINDEX> vtSpecialJokbo;

        public stCardAndJokbo()
        {
            clear();
        }
        ~stCardAndJokbo()
        {

        }
        /// <summary>
        /// set appends to the existing lists without emptying them first. Calling it twice on one
        /// instance doubles the entries, so use a new or cleared instance.
        /// </summary>
        public void set(ByteBuffer[] bBuffer)
        {
            stUserID.set(bBuffer);
            nFrontJokbo = PKMAKER.get_Int32(bBuffer);
            int nCnt = 0;
            // Each line is laid out as an Int32 combination value, an Int32 count, that many
            // one-byte indexes, and a one-byte arrange flag. For example, a count of 3 is followed
            // by 3 index bytes, then the flag.
            nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINDEX stCARD = new stCARDINDEX();
                stCARD.set(bBuffer);
                vtFrontJokbo.Add(stCARD);
            }
            byIsFrontArrange = PKMAKER.get_Byte(bBuffer);
            nMiddleJokbo = PKMAKER.get_Int32(bBuffer);
            nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINDEX stCARD = new stCARDINDEX();
                stCARD.set(bBuffer);
                vtMiddleJokbo.Add(stCARD);
            }
            byIsMiddleArrange = PKMAKER.get_Byte(bBuffer);
            nBackJokbo = PKMAKER.get_Int32(bBuffer);
            nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINDEX stCARD = new stCARDINDEX();
                stCARD.set(bBuffer);
                vtBackJokbo.Add(stCARD);
            }
            byIsBackArrange = PKMAKER.get_Byte(bBuffer);
            // The card section has only a count and records, with no combination value or flag. It
            // is followed by the special combination value and its own count-prefixed index list.
            nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINFO stCARD = new stCARDINFO();
                stCARD.set(bBuffer);
                vtCard.Add(stCARD);
            }
            nSpecialJokbo = PKMAKER.get_Int32(bBuffer);
            nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINDEX stIndex = new stCARDINDEX();
                stIndex.set(bBuffer);
                vtSpecialJokbo.Add(stIndex);
            }
        }
        /// <summary>
        /// Mirrors set section by section. Each count is taken from the list's Count, so the
        /// written prefix always matches the number of elements written.
        /// </summary>
        public void get(ByteBuffer bBuffer)
        {
            stUserID.get(bBuffer);
            PKMAKER.make_Int32(bBuffer, nFrontJokbo);
            int nCnt = vtFrontJokbo.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINDEX stCard = vtFrontJokbo[i];
                stCard.get(bBuffer);
            }
            PKMAKER.make_Byte(bBuffer, byIsFrontArrange);
            PKMAKER.make_Int32(bBuffer, nMiddleJokbo);
            nCnt = vtMiddleJokbo.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINDEX stCard = vtMiddleJokbo[i];
                stCard.get(bBuffer);
            }
            PKMAKER.make_Byte(bBuffer, byIsMiddleArrange);
            PKMAKER.make_Int32(bBuffer, nBackJokbo);
            nCnt = vtBackJokbo.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINDEX stCard = vtBackJokbo[i];
                stCard.get(bBuffer);
            }
            PKMAKER.make_Byte(bBuffer, byIsBackArrange);
            nCnt = vtCard.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINFO stCard = vtCard[i];
                stCard.get(bBuffer);
            }
            PKMAKER.make_Int32(bBuffer, nSpecialJokbo);
            nCnt = vtSpecialJokbo.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINDEX stIndex = vtSpecialJokbo[i];
                stIndex.get(bBuffer);
            }
        }
        /// <summary>
        /// clear assigns new lists and a new stUSERID rather than emptying the old ones. Any
        /// reference taken earlier keeps its old contents.
        /// </summary>
        public void clear()
        {
            stUserID = new stUSERID();

            // The combination values and arrange flags reset to -1, not 0. nSpecialJokbo is not
            // reset here, so it keeps its value after a clear on an existing instance.
            nFrontJokbo = -1;
            vtFrontJokbo = new List<stCARDINDEX>();
            byIsFrontArrange = -1;
            nMiddleJokbo = -1;
            vtMiddleJokbo = new List<stCARDINDEX>();
            byIsMiddleArrange = -1;
            nBackJokbo = -1;
            vtBackJokbo = new List<stCARDINDEX>();
            byIsBackArrange = -1;

            vtCard = new List<stCARDINFO>();

            vtSpecialJokbo = new List<stCARDINDEX>();
        }
    };

    ///////////////////////////////////////////

    public class stDIVIDCARD
    {
        public stUSERID stUSER; // 유저의 정보	
        public List<stCARDINFO> lUSERCARDINFO; // 플레이어의 카드번호

        public stDIVIDCARD()
        {
            stUSER = new stUSERID();
            lUSERCARDINFO = new List<stCARDINFO>();
        }


        ~stDIVIDCARD()
        {
        }

        /// <summary>
        /// Like the other set methods, this appends to lUSERCARDINFO. Reading into a used instance
        /// without clear keeps the earlier cards.
        /// </summary>
        public void set(ByteBuffer[] bBuffer)
        {
            stUSER.set(bBuffer);
            int nCnt = 0;
            nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINFO stCARD = new stCARDINFO();
                stCARD.set(bBuffer);
                lUSERCARDINFO.Add(stCARD);
            }
        }

        public void get(ByteBuffer bBuffer)
        {
            stUSER.get(bBuffer);
            int nCnt = lUSERCARDINFO.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINFO stCARD = lUSERCARDINFO[i];
                stCARD.get(bBuffer);
            }
        }

        /// <summary>
        /// Each card is reset before the list is emptied. The list object itself stays the same
        /// instance.
        /// </summary>
        public void clear()
        {
            stUSER.clear();
            for (int i = 0; i < lUSERCARDINFO.Count; i++)
            {
                stCARDINFO stCard = lUSERCARDINFO[i];
                stCard.clear();
            }
            this.lUSERCARDINFO.Clear();
        }
    };

    public class stALL_USER_CARD
    {
        public List<stCardAndJokbo> lcardAndJokbo;
        public stALL_USER_CARD()
        {
            lcardAndJokbo = new List<stCardAndJokbo>();
        }
        ~stALL_USER_CARD()
        {

        }
        /// <summary>
        /// The layout is an Int32 count followed by that many full stCardAndJokbo records, each
        /// read into a new instance.
        /// </summary>
        public void set(ByteBuffer[] bBuffer)
        {
            int nCnt = 0;
            nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stCardAndJokbo stcard = new stCardAndJokbo();
                stcard.set(bBuffer);
                lcardAndJokbo.Add(stcard);
            }
        }
        public void get(ByteBuffer bBuffer)
        {
            int nCnt = lcardAndJokbo.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stCardAndJokbo stcard = lcardAndJokbo[i];
                stcard.get(bBuffer);
            }
        }
        /// <summary>
        /// Unlike stCardAndJokbo.clear, this empties the existing list in place.
        /// </summary>
        public void clear()
        {
            for (int i = 0; i < lcardAndJokbo.Count; i++)
            {
                stCardAndJokbo stCard = lcardAndJokbo[i];
                stCard.clear();
            }
            lcardAndJokbo.Clear();
        }
    };

    ///////////////////////////////////////////

    public class stUSERBET
    {
        /// <summary>
        /// stUSERBET holds one user's bet record: user id, two Int64 amounts, and a count that
        /// travels as one byte.
        /// </summary>
        public stUSERID stUSER;
        public Int64 nBET;
        public Int64 nRACE;
        public int nRACE_CNT;

        public stUSERBET()
        {
            stUSER = new stUSERID();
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
            // nRACE_CNT is read with get_Byte, so it must fit the byte-wide wire field.
            nRACE_CNT = PKMAKER.get_Byte(bBuffer);
        }

        public void get(ByteBuffer bBuffer)
        {
            stUSER.get(bBuffer);
            PKMAKER.make_Int64(bBuffer, nBET);
            PKMAKER.make_Int64(bBuffer, nRACE);
            PKMAKER.make_Byte(bBuffer, nRACE_CNT);
        }

        public void clear()
        {
            stUSER.clear();
            this.nBET = 0;
            this.nRACE = 0;
            this.nRACE_CNT = 0;
        }
    };

    /// <summary>
    /// stBETINFO nests two other records. The wire order is two Int64 values, the current user id,
    /// a one-byte check value, then a full stUSERBET.
    /// </summary>
    public class stBETINFO
    {
        public Int64 nTOTAL;
        public Int64 nBET;
        public stUSERID stCURRENT;
        public int nCHECK;
        public stUSERBET stBET;

        public stBETINFO()
        {
            this.nTOTAL = 0;
            this.nBET = 0;
            this.stCURRENT = new stUSERID();
            this.nCHECK = 0;
            this.stBET = new stUSERBET();
        }

        ~stBETINFO()
        {
        }

        public void set(ByteBuffer[] bBuffer)
        {
            nTOTAL = PKMAKER.get_Int64(bBuffer);
            nBET = PKMAKER.get_Int64(bBuffer);
            // The nested stUSERID reads its own fields in place, before nCHECK, so the nested
            // records must stay at the same position.
            stCURRENT.set(bBuffer);
            nCHECK = PKMAKER.get_Byte(bBuffer);
            stBET.set(bBuffer);
        }

        public void get(ByteBuffer bBuffer)
        {
            PKMAKER.make_Int64(bBuffer, nTOTAL);
            PKMAKER.make_Int64(bBuffer, nBET);
            stCURRENT.get(bBuffer);
            PKMAKER.make_Byte(bBuffer, nCHECK);
            stBET.get(bBuffer);
        }

        public void clear()
        {
            this.nTOTAL = 0;
            this.nBET = 0;
            this.stCURRENT.clear();
            this.nCHECK = 0;
            this.stBET.clear();
        }
    };

    ///////////////////////////////////////////

    public class stRESULT_INFO
    {
        /// <summary>
        /// stRESULT_INFO holds one user's round result: three line-result lists, that user's cards,
        /// money values, and a list of ints.
        /// </summary>
        public stUSERID stUSER = new stUSERID(); // 사용자 아이디
        public List<stLineResult> vtFrontLineResult = new List<stLineResult>();
        public List<stLineResult> vtMiddleLineResult = new List<stLineResult>();
        public List<stLineResult> vtBackLineResult = new List<stLineResult>();
        public stCardAndJokbo stMyCardAndJokbo = new stCardAndJokbo();
        public Int64 nRESULT; // 계산된 각 결과금액
        public Int64 nGainJackPotMoney;
        public Int64 nBeforeMoney; // 계산된 전의 결과금액
        public Int64 nAfterMoney; // 계산된 후의 결과금액

        public int nSpecialPoint;
        public int bFailArrange;
        public Int64 nSpecialMoney;
        public List<int> allWinData = new List<int>();

        /// <summary>
        /// The order is user, three count-prefixed line lists, the card record, four Int64 amounts,
        /// an Int32, a byte, an Int64, then allWinData. Lists are appended to, so use a fresh
        /// instance for each read.
        /// </summary>
        public virtual void set(ByteBuffer[] bBuffer)
        {
            stUSER.set(bBuffer);
            int nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stLineResult stResult = new stLineResult();
                stResult.set(bBuffer);
                vtFrontLineResult.Add(stResult);
            }
            nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stLineResult stResult = new stLineResult();
                stResult.set(bBuffer);
                vtMiddleLineResult.Add(stResult);
            }
            nCnt = PKMAKER.get_Int32(bBuffer);
            for (int i = 0; i < nCnt; i++)
            {
                stLineResult stResult = new stLineResult();
                stResult.set(bBuffer);
                vtBackLineResult.Add(stResult);
            }
            // The embedded stCardAndJokbo reads its own sections inline. Its set also appends, so
            // it relies on the lists this instance created at construction.
            stMyCardAndJokbo.set(bBuffer);
            nRESULT = PKMAKER.get_Int64(bBuffer);
            nGainJackPotMoney = PKMAKER.get_Int64(bBuffer);
            nBeforeMoney = PKMAKER.get_Int64(bBuffer);
            nAfterMoney = PKMAKER.get_Int64(bBuffer);

            nSpecialPoint = PKMAKER.get_Int32(bBuffer);
            bFailArrange = PKMAKER.get_Byte(bBuffer);
            nSpecialMoney = PKMAKER.get_Int64(bBuffer);
            // setByte is the read side for the int list, paired with getByte in get.
            SerializeUtil.setByte(allWinData, bBuffer);
        }
        /// <summary>
        /// Writes the same sequence set reads. Virtual, so stADVANCE_RESULT_INFO can extend both
        /// directions.
        /// </summary>
        public virtual void get(ByteBuffer bBuffer)
        {
            stUSER.get(bBuffer);
            int nCnt = vtFrontLineResult.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stLineResult stResult = vtFrontLineResult[i];
                stResult.get(bBuffer);
            }
            nCnt = vtMiddleLineResult.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stLineResult stResult = vtMiddleLineResult[i];
                stResult.get(bBuffer);
            }
            nCnt = vtBackLineResult.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stLineResult stResult = vtBackLineResult[i];
                stResult.get(bBuffer);
            }
            stMyCardAndJokbo.get(bBuffer);
            PKMAKER.make_Int64(bBuffer, nRESULT);
            PKMAKER.make_Int64(bBuffer, nGainJackPotMoney);
            PKMAKER.make_Int64(bBuffer, nBeforeMoney);
            PKMAKER.make_Int64(bBuffer, nAfterMoney);

            PKMAKER.make_Int32(bBuffer, nSpecialPoint);
            PKMAKER.make_Byte(bBuffer, bFailArrange);
            PKMAKER.make_Int64(bBuffer, nSpecialMoney);
            SerializeUtil.getByte(allWinData, bBuffer);
        }
    };

    /// <summary>
    /// stADVANCE_RESULT_INFO adds a list of users derived after parsing. No extra bytes are read or
    /// written for that list.
    /// </summary>
    public class stADVANCE_RESULT_INFO : stRESULT_INFO
    {
        public List<stUSERID> AllWinUsers = new List<stUSERID>();

        /// <summary>
        /// The base fields are read first, then AllWinUsers is rebuilt from the three line lists,
        /// which are matched by index. The middle and back lists must have at least as many entries
        /// as the front list.
        /// </summary>
        public override void set(ByteBuffer[] bBuffer)
        {
            base.set(bBuffer);
            AllWinUsers.Clear();
            for (int i = 0; i < vtFrontLineResult.Count; i++)
            {
                // A user is added only when all three lines at the same index have a positive
                // point. For example, with points front 3/0, middle 1/2 and back 5/1, index 0
                // qualifies and index 1 fails on its front 0.
                if (vtFrontLineResult[i].nLinePoint > 0 && vtMiddleLineResult[i].nLinePoint > 0 && vtBackLineResult[i].nLinePoint > 0)
                {
                    // The user id comes from the front list's entry. The stored reference is the
                    // parsed stUSERID object itself.
                    AllWinUsers.Add(vtFrontLineResult[i].stUserID);
                }
            }
        }
        public override void get(ByteBuffer bBuffer)
        {
            // Only the base layout is written. AllWinUsers is derived state and is never put on
            // the wire.
            base.get(bBuffer);
        }
    }

    ///////////////////////////////////////////

    public class stUSERSTATE
    {
        /// <summary>
        /// stUSERSTATE holds one player's status: four one-byte flags and a count-prefixed card
        /// list after the user id.
        /// </summary>
        public stUSERID stUSER; // 유저 정보
        public int nDIS; // Dis 여부
        public int nLIVE; // Live 여부
        public int nEXIT; // 방나가기, 게임종료
        public int nFinishCardMove; // 카드이동 완료 여부
        public List<stCARDINFO> lUSERCARDINFO; // 플레이어의 카드번호

        public stUSERSTATE()
        {
            stUSER = new stUSERID();
            nDIS = 0;
            nLIVE = 0;
            nEXIT = 0;
            nFinishCardMove = 0;
            lUSERCARDINFO = new List<stCARDINFO>();
        }

        ~stUSERSTATE()
        {
        }

        public void set(ByteBuffer[] bBuffer)
        {
            stUSER.set(bBuffer);
            // The four flags are read with get_Byte in the order nDIS, nLIVE, nEXIT, then
            // nFinishCardMove. get writes them in that same order.
            nDIS = PKMAKER.get_Byte(bBuffer);
            nLIVE = PKMAKER.get_Byte(bBuffer);
            nEXIT = PKMAKER.get_Byte(bBuffer);
            nFinishCardMove = PKMAKER.get_Byte(bBuffer);
            int nCnt = 0;
            nCnt = PKMAKER.get_Int32(bBuffer);
            // Cards are appended after any already present, as in the other set methods.
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINFO stCard = new stCARDINFO();
                stCard.set(bBuffer);
                lUSERCARDINFO.Add(stCard);
            }
        }

        public void get(ByteBuffer bBuffer)
        {
            stUSER.get(bBuffer);
            PKMAKER.make_Byte(bBuffer, nDIS);
            PKMAKER.make_Byte(bBuffer, nLIVE);
            PKMAKER.make_Byte(bBuffer, nEXIT);
            PKMAKER.make_Byte(bBuffer, nFinishCardMove);
            int nCnt = lUSERCARDINFO.Count;
            PKMAKER.make_Int32(bBuffer, nCnt);
            for (int i = 0; i < nCnt; i++)
            {
                stCARDINFO stCard = lUSERCARDINFO[i];
                stCard.get(bBuffer);
            }
        }

        public void clear()
        {
            stUSER.clear();
            nDIS = 0;
            nLIVE = 0;
            nEXIT = 0;
            nFinishCardMove = 0;
            for (int i = 0; i < lUSERCARDINFO.Count; i++)
            {
                stCARDINFO stCard = lUSERCARDINFO[i];
                stCard.clear();
            }
            lUSERCARDINFO.Clear();
        }
    };

    ///////////////////////////////////////////
    public class S_INTOSESSION
    {
        /// <summary>
        /// The session index and password are written as Int32 then string. The constructor
        /// defaults them to 0 and an empty string.
        /// </summary>
        public int nSESSIONINDEX;
        public string szPWD;

        public S_INTOSESSION()
        {
            nSESSIONINDEX = 0;
            szPWD = string.Empty;
        }

        public void send()
        {
            ByteBuffer writedBuffer = new ByteBuffer();
            PKMAKER.make_Int32(writedBuffer, nSESSIONINDEX);
            PKMAKER.make_String(writedBuffer, szPWD);
            // This request uses GAMEPROTOCOL ids, where the messages above use INSIDEPROTOCOL.
            GameSocket.WritePacket((short)CSBaccarat.GAMEPROTOCOL.PTCL_ROOM_INTOREQ, writedBuffer.array(), (int)writedBuffer._nAddPos);

        }

        ~S_INTOSESSION()
        {

        }
        /// <summary>
        /// Restores the same defaults as the constructor, so one instance can be reused for another
        /// send.
        /// </summary>
        public void clear()
        {
            nSESSIONINDEX = 0;
            szPWD = string.Empty;
        }
    }

    /// <summary>
    /// R_INTOSESSIONOK reads the entry reply. The widths mix Int32, strings, single bytes and
    /// Int64, so each field's reader must match the server's width.
    /// </summary>
    public class R_INTOSESSIONOK
    {
        public int nNO; // ENTERNO
        public string szNAME;
        public string szPWD; // 방 암호
        public int nCURCNT; // 현재 들어온 인원 수
        public int nMAXCNT; // 최대 허용 인원 수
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
        public Int64 nMIN_LIMIT;
        public Int64 nMAX_LIMIT;
        public Int64 nPANMONEY;

        public R_INTOSESSIONOK(ByteBuffer[] bBuffer)
        {
            nNO = PKMAKER.get_Int32(bBuffer);
            szNAME = PKMAKER.get_String(bBuffer);
            szPWD = PKMAKER.get_String(bBuffer);
            // Six consecutive byte-wide fields follow the two strings: the two counts, the two
            // viewer counts, nOPEN and nSERIAL.
            nCURCNT = PKMAKER.get_Byte(bBuffer);
            nMAXCNT = PKMAKER.get_Byte(bBuffer);
            nCURVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);
            nMAXVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);
            nOPEN = PKMAKER.get_Byte(bBuffer);
            nSERIAL = PKMAKER.get_Byte(bBuffer);
            // nCURGAMECNT is the only Int32 between the byte groups. Reading it as a byte would
            // shift every later field by three bytes.
            nCURGAMECNT = PKMAKER.get_Int32(bBuffer);

            // The five rule values are single bytes read in numeric order.
            nRULE1 = PKMAKER.get_Byte(bBuffer);
            nRULE2 = PKMAKER.get_Byte(bBuffer);
            nRULE3 = PKMAKER.get_Byte(bBuffer);
            nRULE4 = PKMAKER.get_Byte(bBuffer);
            nRULE5 = PKMAKER.get_Byte(bBuffer);
            // The three money values come last, each as Int64.
            nMIN_LIMIT = PKMAKER.get_Int64(bBuffer);
            nMAX_LIMIT = PKMAKER.get_Int64(bBuffer);
            nPANMONEY = PKMAKER.get_Int64(bBuffer);
        }

        ~R_INTOSESSIONOK()
        {

        }
        /// <summary>
        /// Resets every field to zero or the empty string. The constructor reads all of them from
        /// the buffer, so clear only matters when an instance is reused.
        /// </summary>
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
    ///////////////////////////////////////////
}
