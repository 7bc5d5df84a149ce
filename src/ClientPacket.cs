/*
 * Converts between in-memory records and the byte layout of client–server game packets. Each st*
 * record reads its fields in `set` with PKMAKER.get_* calls and writes them in `get` with
 * PKMAKER.make_* calls in the same order. No offsets are passed, so call order alone decides which
 * bytes land in which field. S_ classes build a new ByteBuffer, append their fields, and pass the
 * buffer's array, its _nAddPos write position and a ClientGamePacket code to
 * GameSocket.WritePacket. R_ classes decode a received payload in their constructor, nesting st*
 * records or lists of them. Any field change must be made at the same position in set, get and the
 * peer's layout.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// Player profile record of 24 fields, decoded and encoded in a single fixed order.
/// stSESSIONUSERINFO and stSESSIONINVITELIST embed it as a nested block.
/// </summary>
public class stUSERINFO : ICloneable
{
    public String szID;
    public String szNick;
    /// <summary>
    /// Stored as Int32 but carried as one byte, because set uses get_Byte and get uses make_Byte;
    /// isBot works the same way.
    /// </summary>
    public Int32 nSEX;
    public Int64 nMONEY;
    public Int32 nPGAME;
    public Int32 nPWIN;
    public Int32 nPLOSE;
    public Int32 nBGAME;
    public Int32 nBWIN;
    public Int32 nBLOSE;
    public Int32 nEXP;
    public Int32 nLV;
    public Int32 nREMAIN_FORTUNE_CNT;
    public Int32 nREMAIN_MINISLOT_CNT;
    public Int32 nREMAIN_MINISLOT_SECONDS;
    public Int32 nLIKE_CNT;
    public String szLANG;
    public Int32 nBlockInviteGame; // 초대거부
    public Int32 nBLockRequestFriend;  // 친구요청 거부
    public Int32 nBlockMessageALL; // 쪽지 거부(전체) - 1=거부 0=수신
    public Int64 nCASH;
    public String szFacebookID;
    public Int32 nOSType;
    public Int32 isBot;
    public stUSERINFO() { }

    /// <summary>
    /// Reads the 24 fields in declaration order. It consumes exactly this record's bytes, so a
    /// caller decoding more data afterward, as stSESSIONUSERINFO does, starts at the right spot
    /// only if this sequence matches the sender's.
    /// </summary>
    public void set(ByteBuffer[] bBuffer)
    {
        szID = PKMAKER.get_String(bBuffer);
        szNick = PKMAKER.get_String(bBuffer);
        // One byte here, while stRoomUserInfo, stFriend and stMessage read sex as Int32. Copying a
        // line between classes would shift every later field.
        nSEX = PKMAKER.get_Byte(bBuffer);
        nMONEY = PKMAKER.get_Int64(bBuffer);
        nPGAME = PKMAKER.get_Int32(bBuffer);
        nPWIN = PKMAKER.get_Int32(bBuffer);
        nPLOSE = PKMAKER.get_Int32(bBuffer);
        nBGAME = PKMAKER.get_Int32(bBuffer);
        nBWIN = PKMAKER.get_Int32(bBuffer);
        nBLOSE = PKMAKER.get_Int32(bBuffer);
        nEXP = PKMAKER.get_Int32(bBuffer);
        nLV = PKMAKER.get_Int32(bBuffer);
        nREMAIN_FORTUNE_CNT = PKMAKER.get_Int32(bBuffer);
        nREMAIN_MINISLOT_CNT = PKMAKER.get_Int32(bBuffer);
        nREMAIN_MINISLOT_SECONDS = PKMAKER.get_Int32(bBuffer);
        nLIKE_CNT = PKMAKER.get_Int32(bBuffer);
        szLANG = PKMAKER.get_String(bBuffer);
        nBlockInviteGame = PKMAKER.get_Int32(bBuffer);
        nBLockRequestFriend = PKMAKER.get_Int32(bBuffer);
        nBlockMessageALL = PKMAKER.get_Int32(bBuffer);
        // nCASH is the second Int64 in the record, after nMONEY. It comes after the three block
        // flags, so both amounts must keep their positions.
        nCASH = PKMAKER.get_Int64(bBuffer);
        szFacebookID = PKMAKER.get_String(bBuffer);
        nOSType = PKMAKER.get_Int32(bBuffer);
        isBot = PKMAKER.get_Byte(bBuffer);
    }


    /// <summary>
    /// Appends the same fields in the same order as set, so encoding an instance and then decoding
    /// the bytes gives back equal field values.
    /// </summary>
    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_String(bBuffer, szID);
        PKMAKER.make_String(bBuffer, szNick);
        PKMAKER.make_Byte(bBuffer, nSEX);
        PKMAKER.make_Int64(bBuffer, nMONEY);
        PKMAKER.make_Int32(bBuffer, nPGAME);
        PKMAKER.make_Int32(bBuffer, nPWIN);
        PKMAKER.make_Int32(bBuffer, nPLOSE);
        PKMAKER.make_Int32(bBuffer, nBGAME);
        PKMAKER.make_Int32(bBuffer, nBWIN);
        PKMAKER.make_Int32(bBuffer, nBLOSE);
        PKMAKER.make_Int32(bBuffer, nEXP);
        PKMAKER.make_Int32(bBuffer, nLV);
        PKMAKER.make_Int32(bBuffer, nREMAIN_FORTUNE_CNT);
        PKMAKER.make_Int32(bBuffer, nREMAIN_MINISLOT_CNT);
        PKMAKER.make_Int32(bBuffer, nREMAIN_MINISLOT_SECONDS);
        PKMAKER.make_Int32(bBuffer, nLIKE_CNT);
        PKMAKER.make_String(bBuffer, szLANG);
        PKMAKER.make_Int32(bBuffer, nBlockInviteGame);
        PKMAKER.make_Int32(bBuffer, nBLockRequestFriend);
        PKMAKER.make_Int32(bBuffer, nBlockMessageALL);
        PKMAKER.make_Int64(bBuffer, nCASH);
        PKMAKER.make_String(bBuffer, szFacebookID);
        PKMAKER.make_Int32(bBuffer, nOSType);
        PKMAKER.make_Byte(bBuffer, isBot);
    }

    /// <summary>
    /// MemberwiseClone copies every field. All fields are primitives or immutable strings, so the
    /// clone shares no mutable state with the original.
    /// </summary>
    public object Clone()
    {
        return this.MemberwiseClone();
    }
}


/// <summary>
/// Ante settings for a table: an Int64 ante, an Int32 index, then four Int64 bounds in the order
/// min, max, default min, default max.
/// </summary>
public class stANTE_INFO
{
    public Int64 nANTE;
    public Int32 nINDEX;
    public Int64 nMIN;
    public Int64 nMAX;
    public Int64 nDEF_MIN;
    public Int64 nDEF_MAX;

    public stANTE_INFO()
    {
        nANTE = 0;
        nINDEX = 0;
        nMIN = 0;
        nMAX = 0;
        nDEF_MIN = 0;
        nDEF_MAX = 0;
    }

    ~stANTE_INFO() { }

    /// <summary>
    /// Reads nINDEX as Int32 between two Int64 groups. Widening or narrowing it would misalign the
    /// four bounds that follow.
    /// </summary>
    public void set(ByteBuffer[] bBuffer)
    {
        nANTE = PKMAKER.get_Int64(bBuffer);
        nINDEX = PKMAKER.get_Int32(bBuffer);
        nMIN = PKMAKER.get_Int64(bBuffer);
        nMAX = PKMAKER.get_Int64(bBuffer);
        nDEF_MIN = PKMAKER.get_Int64(bBuffer);
        nDEF_MAX = PKMAKER.get_Int64(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int64(bBuffer, nANTE);
        PKMAKER.make_Int32(bBuffer, nINDEX);
        PKMAKER.make_Int64(bBuffer, nMIN);
        PKMAKER.make_Int64(bBuffer, nMAX);
        PKMAKER.make_Int64(bBuffer, nDEF_MIN);
        PKMAKER.make_Int64(bBuffer, nDEF_MAX);
    }


    /// <summary>
    /// Resets to the same zero state the constructor sets up, so one instance can be reused between
    /// decodes.
    /// </summary>
    public void clear()
    {
        nANTE = 0;
        nINDEX = 0;
        nMIN = 0;
        nMAX = 0;
        nDEF_MIN = 0;
        nDEF_MAX = 0;
    }
}


/// <summary>
/// One channel entry in the channel list response. It is decoded only through R_COMMON_CHANNELLST's
/// explicit loop, not through SerializableList.
/// </summary>
public class stCHANNEL
{
    public Int32 nCHNO;     // 체널No
    public Int32 nCHLV;     // 체널 Level
    public Int64 nENTRY_MAX;    // 입장 최대금액
    public Int64 nENTRY_MIN;    // 입장 최소금액
    public Int32 nCURUSER;      // 현재 접속자수
    public Int32 nMAXUSER;      // 최대 접속자수

    public stCHANNEL()
    {
        nCHNO = 0;
        nCHLV = 0;
        nENTRY_MAX = 0;
        nENTRY_MIN = 0;
        nCURUSER = 0;
        nMAXUSER = 0;
    }

    ~stCHANNEL() { }

    public void set(ByteBuffer[] bBuffer)
    {
        nCHNO = PKMAKER.get_Int32(bBuffer);
        nCHLV = PKMAKER.get_Int32(bBuffer);
        // The maximum entry amount comes before the minimum on the wire. Both are Int64, so
        // swapping these two lines would silently exchange the values rather than fail.
        nENTRY_MAX = PKMAKER.get_Int64(bBuffer);
        nENTRY_MIN = PKMAKER.get_Int64(bBuffer);
        nCURUSER = PKMAKER.get_Int32(bBuffer);
        nMAXUSER = PKMAKER.get_Int32(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int32(bBuffer, nCHNO);
        PKMAKER.make_Int32(bBuffer, nCHLV);
        PKMAKER.make_Int64(bBuffer, nENTRY_MAX);
        PKMAKER.make_Int64(bBuffer, nENTRY_MIN);
        PKMAKER.make_Int32(bBuffer, nCURUSER);
        PKMAKER.make_Int32(bBuffer, nMAXUSER);
    }

    /// <summary>
    /// Used by R_COMMON_CHANNELLST.clear on each entry before the list itself is emptied.
    /// </summary>
    public void clear()
    {
        nCHNO = 0;
        nCHLV = 0;
        nENTRY_MAX = 0;
        nENTRY_MIN = 0;
        nCURUSER = 0;
        nMAXUSER = 0;
    }
}

/// <summary>
/// One gift entry. It implements ISerializableObject, which every element type used with
/// SerializableList in this code also does, so it can be decoded in bulk by R_GET_GIFTLIST.
/// R_GET_GIFTITEM instead reads it one by one in a loop.
/// </summary>
public class stGift : ISerializableObject
{
    public Int64 idx;
    public string userid;
    public string fromUserid;
    public string msg;
    public int giftKind;
    public int itemKind;
    public int itemIndex;
    public Int64 itemValue;
    public int remainSeconds;

    /// <summary>
    /// Calling clear makes the strings start empty rather than null, so an unpopulated instance
    /// still has defined text values.
    /// </summary>
    public stGift()
    {
        clear();
    }

    /// <summary>
    /// Order is the index, three strings (recipient, sender, message), three Int32 kind/index
    /// values, the Int64 item value and the remaining seconds.
    /// </summary>
    public void set(ByteBuffer[] bBuffer)
    {
        idx = PKMAKER.get_Int64(bBuffer);
        userid = PKMAKER.get_String(bBuffer);
        fromUserid = PKMAKER.get_String(bBuffer);
        msg = PKMAKER.get_String(bBuffer);
        giftKind = PKMAKER.get_Int32(bBuffer);
        itemKind = PKMAKER.get_Int32(bBuffer);
        itemIndex = PKMAKER.get_Int32(bBuffer);
        itemValue = PKMAKER.get_Int64(bBuffer);
        remainSeconds = PKMAKER.get_Int32(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int64(bBuffer, idx);
        PKMAKER.make_String(bBuffer, userid);
        PKMAKER.make_String(bBuffer, fromUserid);
        PKMAKER.make_String(bBuffer, msg);
        PKMAKER.make_Int32(bBuffer, giftKind);
        PKMAKER.make_Int32(bBuffer, itemKind);
        PKMAKER.make_Int32(bBuffer, itemIndex);
        PKMAKER.make_Int64(bBuffer, itemValue);
        PKMAKER.make_Int32(bBuffer, remainSeconds);
    }

    public void clear()
    {
        idx = 0;
        userid = string.Empty;
        fromUserid = string.Empty;
        msg = string.Empty;
        giftKind = 0;
        itemKind = 0;
        itemIndex = 0;
        itemValue = 0;
        remainSeconds = 0;
    }
}


/// <summary>
/// Level change for one user: the user id and the levels before and after. R_LEVELUP receives a
/// list of these.
/// </summary>
public class stLevelup : ISerializableObject
{
    public string userId;
    public int preLevel;
    public int afterLevel;

    public stLevelup()
    {
        clear();
    }

    public void set(ByteBuffer[] bBuffer)
    {
        userId = PKMAKER.get_String(bBuffer);
        preLevel = PKMAKER.get_Int32(bBuffer);
        afterLevel = PKMAKER.get_Int32(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_String(bBuffer, userId);
        PKMAKER.make_Int32(bBuffer, preLevel);
        PKMAKER.make_Int32(bBuffer, afterLevel);
    }

    public void clear()
    {
        userId = string.Empty;
        preLevel = 0;
        afterLevel = 0;
    }
}



/// <summary>
/// Per-session user block. It decodes a stUSERID, a host flag byte, the IP string and then a full
/// stUSERINFO, all consecutively from the same buffer.
/// </summary>
public class stSESSIONUSERINFO
{
    public Int32 nISHOST;
    public String szUSERIP;

    /// <summary>
    /// Both nested records are created at declaration, so set can decode straight into them.
    /// Decoding again into the same instance overwrites them in place rather than creating new
    /// objects.
    /// </summary>
    public stUSERID stUSER = new stUSERID();
    public stUSERINFO stUserInfo = new stUSERINFO();


    /// <summary>
    /// The order of the nested set calls is part of the layout. The host byte and IP sit between
    /// the two nested blocks, so neither block can be moved without changing the peer.
    /// </summary>
    public void set(ByteBuffer[] bBuffer)
    {
        stUSER.set(bBuffer);
        nISHOST = PKMAKER.get_Byte(bBuffer);
        szUSERIP = PKMAKER.get_String(bBuffer);
        stUserInfo.set(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        stUSER.get(bBuffer);
        PKMAKER.make_Byte(bBuffer, nISHOST);
        PKMAKER.make_String(bBuffer, szUSERIP);
        stUserInfo.get(bBuffer);
    }

}

/// <summary>
/// Wraps a single stUSERINFO, so its wire layout is identical to a bare stUSERINFO record.
/// </summary>
public class stSESSIONINVITELIST
{
    public stUSERINFO stUserInfo = new stUSERINFO();

    public void set(ByteBuffer[] bBuffer)
    {
        stUserInfo.set(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        stUserInfo.get(bBuffer);
    }
}


/// <summary>
/// Play totals: two Int64 chip totals, then a counter group for CS and one for Baduki. Each group
/// is three Int32 counts followed by a one-byte best-hand value.
/// </summary>
public class stPlayHistory
{
    public Int64 gainChip;
    public Int64 loseChip;
    public int playCntCS;
    public int winCntCS;
    public int loseCntCS;
    public int bestJokboCS;
    public int playCntBaduki;
    public int winCntBaduki;
    public int loseCntBaduki;
    public int bestJokboBaduki;

    public stPlayHistory()
    {
        clear();
    }

    ~stPlayHistory() { }

    public void set(ByteBuffer[] bBuffer)
    {
        gainChip = PKMAKER.get_Int64(bBuffer);
        loseChip = PKMAKER.get_Int64(bBuffer);
        playCntCS = PKMAKER.get_Int32(bBuffer);
        winCntCS = PKMAKER.get_Int32(bBuffer);
        loseCntCS = PKMAKER.get_Int32(bBuffer);
        // Read as a single byte although stored as int. The Baduki group starts right after it.
        bestJokboCS = PKMAKER.get_Byte(bBuffer);
        playCntBaduki = PKMAKER.get_Int32(bBuffer);
        winCntBaduki = PKMAKER.get_Int32(bBuffer);
        loseCntBaduki = PKMAKER.get_Int32(bBuffer);
        bestJokboBaduki = PKMAKER.get_Byte(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int64(bBuffer, gainChip);
        PKMAKER.make_Int64(bBuffer, loseChip);
        PKMAKER.make_Int32(bBuffer, playCntCS);
        PKMAKER.make_Int32(bBuffer, winCntCS);
        PKMAKER.make_Int32(bBuffer, loseCntCS);
        PKMAKER.make_Byte(bBuffer, bestJokboCS);
        PKMAKER.make_Int32(bBuffer, playCntBaduki);
        PKMAKER.make_Int32(bBuffer, winCntBaduki);
        PKMAKER.make_Int32(bBuffer, loseCntBaduki);
        PKMAKER.make_Byte(bBuffer, bestJokboBaduki);
    }

    public void clear()
    {
        gainChip = 0;
        loseChip = 0;
        playCntCS = 0;
        winCntCS = 0;
        loseCntCS = 0;
        bestJokboCS = 0;
        playCntBaduki = 0;
        winCntBaduki = 0;
        loseCntBaduki = 0;
        bestJokboBaduki = 0;
    }
}

/// <summary>
/// Pair of Int32 values, an index and remaining seconds, decoded through SerializableList like the
/// other ISerializableObject records.
/// </summary>
public class stActivecon : ISerializableObject
{
    public int activeconIndex;
    public int remainSeconds;

    public stActivecon()
    {
        clear();
    }

    ~stActivecon() { }

    public void set(ByteBuffer[] bBuffer)
    {
        activeconIndex = PKMAKER.get_Int32(bBuffer);
        remainSeconds = PKMAKER.get_Int32(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int32(bBuffer, activeconIndex);
        PKMAKER.make_Int32(bBuffer, remainSeconds);
    }

    public void clear()
    {
        activeconIndex = 0;
        remainSeconds = 0;
    }
}


/// <summary>
/// Room member summary used as the element type of stGAMEROOMINFO.roomUserList. Unlike stGift, the
/// constructor sets nothing, so the strings stay null until set runs.
/// </summary>
public class stRoomUserInfo : ISerializableObject
{
    public string userID;
    public string nickName;
    public int sex;
    public string facebookID;
    public int isBot;

    public stRoomUserInfo()
    {
    }

    public void set(ByteBuffer[] bBuffer)
    {
        userID = PKMAKER.get_String(bBuffer);
        nickName = PKMAKER.get_String(bBuffer);
        // Sex is four bytes here, whereas stUSERINFO sends it as one. isBot below is one byte in
        // both.
        sex = PKMAKER.get_Int32(bBuffer);
        facebookID = PKMAKER.get_String(bBuffer);
        isBot = PKMAKER.get_Byte(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_String(bBuffer, userID);
        PKMAKER.make_String(bBuffer, nickName);
        PKMAKER.make_Int32(bBuffer, sex);
        PKMAKER.make_String(bBuffer, facebookID);
        PKMAKER.make_Byte(bBuffer, isBot);
    }
}


/// <summary>
/// Room record with fixed header fields followed by the member list. Room number, name and password
/// come first, then eight one-byte values, three Int64 amounts and finally roomUserList.
/// </summary>
public class stGAMEROOMINFO : ICloneable
{
    /*
        방정보
    */
    public Int32 nNO;           // 방번호
    public String szNAME;       // 방제목
    public String szPWD;        // 방비밀번호
    public Int32 nCURCNT;       // 현재방인원
    public Int32 nMAXCNT;       // 최대방인원
    public Int32 nOPEN;         // 방상태(0 비공개, 1 공개) 
    public Int32 nRULE1;        // 방옵션 1
    public Int32 nRULE2;        // 방옵션 2
    public Int32 nRULE3;        // 방옵션 3
    public Int32 nRULE4;        // 방옵션 4
    public Int32 nRULE5;        // 방옵션 5
    public Int64 nMIN_LIMIT;    // 최소입장머니
    public Int64 nMAX_LIMIT;    // 최대입장머니
    public Int64 nPANMONEY;     // 팟머니
    /// <summary>
    /// Also reassigned in the constructor, so each new room starts with its own empty list.
    /// </summary>
    public SerializableList<stRoomUserInfo> roomUserList = new SerializableList<stRoomUserInfo>();

    public stGAMEROOMINFO()
    {
        nNO = 0;
        szNAME = String.Empty;
        szPWD = String.Empty;
        nCURCNT = 0;
        nMAXCNT = 0;
        nOPEN = 0;
        nRULE1 = 0;
        nRULE2 = 0;
        nRULE3 = 0;
        nRULE4 = 0;
        nRULE5 = 0;
        nMIN_LIMIT = 0;
        nMAX_LIMIT = 0;
        nPANMONEY = 0;
        roomUserList = new SerializableList<stRoomUserInfo>();
    }

    /*
        비트버퍼에서 값을 얻는다...(수신)
    */
    public void set(ByteBuffer[] bBuffer)
    {
        nNO = PKMAKER.get_Int32(bBuffer);
        szNAME = PKMAKER.get_String(bBuffer);
        szPWD = PKMAKER.get_String(bBuffer);
        // The current and maximum counts, the open flag and the five rule values are each one byte
        // on the wire, even though they are held in Int32 fields.
        nCURCNT = PKMAKER.get_Byte(bBuffer);
        nMAXCNT = PKMAKER.get_Byte(bBuffer);
        nOPEN = PKMAKER.get_Byte(bBuffer);
        nRULE1 = PKMAKER.get_Byte(bBuffer);
        nRULE2 = PKMAKER.get_Byte(bBuffer);
        nRULE3 = PKMAKER.get_Byte(bBuffer);
        nRULE4 = PKMAKER.get_Byte(bBuffer);
        nRULE5 = PKMAKER.get_Byte(bBuffer);
        nMIN_LIMIT = PKMAKER.get_Int64(bBuffer);
        nMAX_LIMIT = PKMAKER.get_Int64(bBuffer);
        nPANMONEY = PKMAKER.get_Int64(bBuffer);

        // The member list is decoded after all fixed fields. get writes it last too, so the
        // variable-length part always ends the record.
        roomUserList.set(bBuffer);
    }

    /*
        비트버퍼에 값을 저장한다...(송신)
    */
    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int32(bBuffer, nNO);
        PKMAKER.make_String(bBuffer, szNAME);
        PKMAKER.make_String(bBuffer, szPWD);
        PKMAKER.make_Byte(bBuffer, nCURCNT);
        PKMAKER.make_Byte(bBuffer, nMAXCNT);
        PKMAKER.make_Byte(bBuffer, nOPEN);
        PKMAKER.make_Byte(bBuffer, nRULE1);
        PKMAKER.make_Byte(bBuffer, nRULE2);
        PKMAKER.make_Byte(bBuffer, nRULE3);
        PKMAKER.make_Byte(bBuffer, nRULE4);
        PKMAKER.make_Byte(bBuffer, nRULE5);
        PKMAKER.make_Int64(bBuffer, nMIN_LIMIT);
        PKMAKER.make_Int64(bBuffer, nMAX_LIMIT);
        PKMAKER.make_Int64(bBuffer, nPANMONEY);

        roomUserList.get(bBuffer);
    }

    /*
        값을 초기화한다...
    */
    public void clear()
    {
        nNO = 0;
        szNAME = String.Empty;
        szPWD = String.Empty;
        nCURCNT = 0;
        nMAXCNT = 0;
        nOPEN = 0;
        nRULE1 = 0;
        nRULE2 = 0;
        nRULE3 = 0;
        nRULE4 = 0;
        nRULE5 = 0;
        nMIN_LIMIT = 0;
        nMAX_LIMIT = 0;
        nPANMONEY = 0;
        // Empties the existing list in place instead of replacing it, so any other holder of the
        // same list reference also sees it empty.
        roomUserList.Clear();
    }

    /// <summary>
    /// MemberwiseClone is shallow. The stRoomUserInfo objects reachable through roomUserList are
    /// not duplicated, so editing a member through the clone also changes it in the original.
    /// </summary>
    public object Clone()
    {
        return this.MemberwiseClone();
    }
}

/// <summary>
/// One purchase record: a date string, the shop item index, an Int32 monetary-type value, the Int64
/// price and an Int32 kind, in that order.
/// </summary>
public class stGetPurchaseHistory
{
    public string strRegData;
    public int iShopItemIndex;
    public int iPriceMonetary;
    public Int64 iPrice;
    public int iPgKind;

    public stGetPurchaseHistory()
    {
        clear();
    }

    public void set(ByteBuffer[] bBuffer)
    {
        strRegData = PKMAKER.get_String(bBuffer);
        iShopItemIndex = PKMAKER.get_Int32(bBuffer);
        iPriceMonetary = PKMAKER.get_Int32(bBuffer);
        iPrice = PKMAKER.get_Int64(bBuffer);
        iPgKind = PKMAKER.get_Int32(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_String(bBuffer, strRegData);
        PKMAKER.make_Int32(bBuffer, iShopItemIndex);
        PKMAKER.make_Int32(bBuffer, iPriceMonetary);
        PKMAKER.make_Int64(bBuffer, iPrice);
        PKMAKER.make_Int32(bBuffer, iPgKind);
    }

    public void clear()
    {
        strRegData = string.Empty;
        iShopItemIndex = 0;
        iPriceMonetary = 0;
        iPrice = 0;
        iPgKind = 0;
    }
}

/// <summary>
/// Channel list response, decoded entirely in the constructor.
/// </summary>
public class R_COMMON_CHANNELLST
{
    public List<stCHANNEL> lCHANNEL;

    public R_COMMON_CHANNELLST(ByteBuffer[] bBuffer)
    {
        int nNUM = 0;
        this.lCHANNEL = new List<stCHANNEL>();
        // An Int32 count comes first, then that many stCHANNEL records back to back. For a count
        // of 3, the loop calls set three times and each call takes the next channel's bytes. A
        // count of zero or less leaves the list empty.
        nNUM = PKMAKER.get_Int32(bBuffer);
        for (int i = 0; i < nNUM; i++)
        {

            stCHANNEL s = new stCHANNEL();
            s.set(bBuffer);
            this.lCHANNEL.Add(s);
        }
    }


    /// <summary>
    /// Zeroes each entry and then empties the list. After this, lCHANNEL is an empty list, not
    /// null.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < this.lCHANNEL.Count; i++)
        {
            stCHANNEL value = this.lCHANNEL[i];
            value.clear();
        }
        this.lCHANNEL.Clear();
    }
}


/// <summary>
/// Gift list request with an empty body. Only the packet code tells the server what is wanted.
/// </summary>
public class S_GET_GIFTLIST
{
    public S_GET_GIFTLIST() { clear(); }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        // _nAddPos is passed as the length, so the length is the buffer's write position after
        // appending, whatever the size of the array returned by array().
        GameSocket.WritePacket((int)ClientGamePacket.S_GIFTLIST_REQ, bBuffer.array(), bBuffer._nAddPos);
    }

    public void clear() { }
}

/// <summary>
/// Gift list response. SerializableList decodes the whole payload into stGift entries.
/// </summary>
public class R_GET_GIFTLIST
{
    public SerializableList<stGift> giftList = new SerializableList<stGift>();

    public R_GET_GIFTLIST(ByteBuffer[] bBuffer)
    {
        giftList.set(bBuffer);
    }
}


/// <summary>
/// Claim request for one gift. giftIdx must be set before send; otherwise its default of 0 is
/// written.
/// </summary>
public class S_GET_GIFTITEM
{
    public Int64 giftIdx;

    public S_GET_GIFTITEM() { }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();
        PKMAKER.make_Int64(bBuffer, giftIdx);
        GameSocket.WritePacket((int)ClientGamePacket.S_GIFTITEM_REQ, bBuffer.array(), bBuffer._nAddPos);
    }
}

/// <summary>
/// Claim response. It echoes the gift index, then carries an Int32 count and that many stGift
/// records, read with an explicit loop rather than SerializableList.
/// </summary>
public class R_GET_GIFTITEM
{
    public Int64 giftIdx;
    public List<stGift> recvGiftList;
    public R_GET_GIFTITEM(ByteBuffer[] bBuffer)
    {
        this.giftIdx = PKMAKER.get_Int64(bBuffer);

        int nNUM = 0;
        this.recvGiftList = new List<stGift>();
        nNUM = PKMAKER.get_Int32(bBuffer);
        // With a count of 2, two stGift records are decoded in sequence after the index. A count
        // of zero or less yields an empty recvGiftList.
        for (int i = 0; i < nNUM; i++)
        {

            stGift s = new stGift();
            s.set(bBuffer);
            this.recvGiftList.Add(s);
        }
    }

    public void clear()
    {
        for (int i = 0; i < this.recvGiftList.Count; i++)
        {
            stGift value = this.recvGiftList[i];
            value.clear();
        }
        this.recvGiftList.Clear();
    }
}

/// <summary>
/// Generic failure reply. orgPacketNo carries a packet number, presumably the request that failed,
/// followed by a message string.
/// </summary>
public class R_COMMON_ERROR
{
    public int orgPacketNo;
    public string errorMsg;

    public R_COMMON_ERROR(ByteBuffer[] bBuffer)
    {
        orgPacketNo = PKMAKER.get_Int32(bBuffer);
        errorMsg = PKMAKER.get_String(bBuffer);
    }

    public void clear()
    {
        orgPacketNo = 0;
        errorMsg = string.Empty;
    }
}

/// <summary>
/// Level-up notification holding a list of stLevelup entries decoded by SerializableList.
/// </summary>
public class R_LEVELUP
{
    public SerializableList<stLevelup> levelUpInfoList = new SerializableList<stLevelup>();

    public R_LEVELUP(ByteBuffer[] bBuffer)
    {
        levelUpInfoList.set(bBuffer);
    }

    public void clear()
    {
        levelUpInfoList.Clear();
    }
}


/// <summary>
/// Fortune cookie request with an empty body. clear is called but has nothing to reset.
/// </summary>
public class S_USE_FORTUNECOOKIES
{
    public S_USE_FORTUNECOOKIES()
    {
        clear();
    }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();


        GameSocket.WritePacket((int)ClientGamePacket.S_USEFORTUNECOOKIES_REQ, bBuffer.array(), bBuffer._nAddPos);
    }

    public void clear()
    {
    }
}

/// <summary>
/// Reply with a single Int64, the chip amount gained.
/// </summary>
public class R_USE_FORTUNECOOKIES
{
    public Int64 gainChip;

    public R_USE_FORTUNECOOKIES(ByteBuffer[] bBuffer)
    {
        gainChip = PKMAKER.get_Int64(bBuffer);
    }

    public void clear()
    {
        gainChip = 0;
    }
}

/// <summary>
/// Mini-slot request with an empty body, sent like the other parameterless requests.
/// </summary>
public class S_USE_MINISLOT
{
    public S_USE_MINISLOT()
    {
        clear();
    }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        GameSocket.WritePacket((int)ClientGamePacket.S_USEMINISLOT_REQ, bBuffer.array(), bBuffer._nAddPos);
    }


    public void clear()
    {
    }
}

/// <summary>
/// Mini-slot result: five Int32 values read in order from first to fifth, then an Int64 chip total.
/// </summary>
public class R_USE_MINISLOT
{
    public int firstNumer;
    public int secondNumer;
    public int thirdNumer;
    public int fourthNumer;
    public int fifthNumer;
    public Int64 totalChip;

    public R_USE_MINISLOT(ByteBuffer[] bBuffer)
    {
        firstNumer = PKMAKER.get_Int32(bBuffer);
        secondNumer = PKMAKER.get_Int32(bBuffer);
        thirdNumer = PKMAKER.get_Int32(bBuffer);
        fourthNumer = PKMAKER.get_Int32(bBuffer);
        fifthNumer = PKMAKER.get_Int32(bBuffer);
        totalChip = PKMAKER.get_Int64(bBuffer);
    }

    public void clear()
    {
        firstNumer = 0;
        secondNumer = 0;
        thirdNumer = 0;
        fourthNumer = 0;
        fifthNumer = 0;
        totalChip = 0;
    }
}


/// <summary>
/// Friend entry as listed by R_GET_FRIENDLIST. Its layout is an Int64 index, three strings, Int32
/// sex, Int64 chip, Int32 level and like count, and a one-byte bot flag.
/// </summary>
public class stFriend : ISerializableObject
{
    public Int64 idx;
    public string id;                   // 유저 pid
    public string facebookID;           // 페북 ID
    public string nick;                 // 닉네임
    public Int32 sex;                   // 성별
    public Int64 chip;                  // 유저의 금액
    public Int32 level;                 // 유저의 레벨
    public Int32 likeCnt;               // 좋아요 수
    public Int32 isBot;                 // 1이면 봇, 0이면 사람

    public stFriend() { }

    public void set(ByteBuffer[] bBuffer)
    {
        idx = PKMAKER.get_Int64(bBuffer);
        id = PKMAKER.get_String(bBuffer);
        facebookID = PKMAKER.get_String(bBuffer);
        nick = PKMAKER.get_String(bBuffer);
        sex = PKMAKER.get_Int32(bBuffer);
        chip = PKMAKER.get_Int64(bBuffer);
        level = PKMAKER.get_Int32(bBuffer);
        likeCnt = PKMAKER.get_Int32(bBuffer);
        isBot = PKMAKER.get_Byte(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int64(bBuffer, idx);
        PKMAKER.make_String(bBuffer, id);
        PKMAKER.make_String(bBuffer, facebookID);
        PKMAKER.make_String(bBuffer, nick);
        PKMAKER.make_Int32(bBuffer, sex);
        PKMAKER.make_Int64(bBuffer, chip);
        PKMAKER.make_Int32(bBuffer, level);
        PKMAKER.make_Int32(bBuffer, likeCnt);
        PKMAKER.make_Byte(bBuffer, isBot);
    }
}

/// <summary>
/// Friend list request. friendStatus is written as one byte and must be set before send.
/// </summary>
public class S_GET_FRIENDLIST
{
    public int friendStatus;

    public S_GET_FRIENDLIST() { }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_Byte(bBuffer, friendStatus);

        GameSocket.WritePacket((int)ClientGamePacket.S_FRIENDLIST_REQ, bBuffer.array(), bBuffer._nAddPos);
    }
}

/// <summary>
/// The reply starts with a one-byte friendStatus, matching what the request sent, followed by the
/// list. A caller can tell which status a reply belongs to.
/// </summary>
public class R_GET_FRIENDLIST
{
    public int friendStatus;
    public SerializableList<stFriend> friendList = new SerializableList<stFriend>();

    public R_GET_FRIENDLIST(ByteBuffer[] bBuffer)
    {
        friendStatus = PKMAKER.get_Byte(bBuffer);
        friendList.set(bBuffer);
    }
}

/// <summary>
/// Message entry: index, sender id, sender's Facebook id and nickname, Int32 sex and level, text,
/// then the date as a string and a one-byte bot flag.
/// </summary>
public class stMessage : ISerializableObject
{
    public Int64 idx;
    public string id;           // 보낸 사람
    public string facebookid;   // 페북 ID
    public string nick;         // 닉네임
    public int sex;             // 성별
    public int level;           // 레벨
    public string message;      // 메시지 텍스트
    public string regdate;      // 날짜
    public int isBot;           // 1이면 봇, 0이면 사람

    public stMessage() { }

    public void set(ByteBuffer[] bBuffer)
    {
        idx = PKMAKER.get_Int64(bBuffer);
        id = PKMAKER.get_String(bBuffer);
        facebookid = PKMAKER.get_String(bBuffer);
        nick = PKMAKER.get_String(bBuffer);
        sex = PKMAKER.get_Int32(bBuffer);
        level = PKMAKER.get_Int32(bBuffer);
        message = PKMAKER.get_String(bBuffer);
        regdate = PKMAKER.get_String(bBuffer);
        isBot = PKMAKER.get_Byte(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int64(bBuffer, idx);
        PKMAKER.make_String(bBuffer, id);
        PKMAKER.make_String(bBuffer, facebookid);
        PKMAKER.make_String(bBuffer, nick);
        PKMAKER.make_Int32(bBuffer, sex);
        PKMAKER.make_Int32(bBuffer, level);
        PKMAKER.make_String(bBuffer, message);
        PKMAKER.make_String(bBuffer, regdate);
        PKMAKER.make_Byte(bBuffer, isBot);
    }
}

/// <summary>
/// Blocked user entry decoded by R_GET_MESSAGEBLOCKUSERLIST. Same profile fields as stMessage,
/// minus the index, text and date.
/// </summary>
public class stMessageBlockUser : ISerializableObject
{
    public string id;           // 차단당한 유저 pid
    public string facebookID;   // 차단당한 유저 페북 ID
    public string nick;         // 차단당한 유저 닉네임
    public int sex;             // 차단당한 유저 성별
    public int level;           // 차단당한 유저 레벨
    public int isBot;           // 1이면 봇, 0이면 사람

    public stMessageBlockUser() { }

    public void set(ByteBuffer[] bBuffer)
    {
        id = PKMAKER.get_String(bBuffer);
        facebookID = PKMAKER.get_String(bBuffer);
        nick = PKMAKER.get_String(bBuffer);
        sex = PKMAKER.get_Int32(bBuffer);
        level = PKMAKER.get_Int32(bBuffer);
        isBot = PKMAKER.get_Byte(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_String(bBuffer, id);
        PKMAKER.make_String(bBuffer, facebookID);
        PKMAKER.make_String(bBuffer, nick);
        PKMAKER.make_Int32(bBuffer, sex);
        PKMAKER.make_Int32(bBuffer, level);
        PKMAKER.make_Byte(bBuffer, isBot);
    }
}

/// <summary>
/// Friend request carrying only the target id string.
/// </summary>
public class S_REQBEFRIEND
{
    public string friendID;

    public S_REQBEFRIEND() { }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_String(bBuffer, friendID);

        GameSocket.WritePacket((int)ClientGamePacket.S_REQBEFRIEND, bBuffer.array(), bBuffer._nAddPos);
    }
}

/// <summary>
/// Answer to a friend request. isAccept is sent as a single byte after the friend id.
/// </summary>
public class S_FRIENDRESPONSE
{
    public string friendID;
    public int isAccept;

    public S_FRIENDRESPONSE() { }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_String(bBuffer, friendID);
        PKMAKER.make_Byte(bBuffer, isAccept);

        GameSocket.WritePacket((int)ClientGamePacket.S_FRIENDRESPONSE, bBuffer.array(), bBuffer._nAddPos);
    }
}

/// <summary>
/// Starts with the same two fields as S_FRIENDRESPONSE, then appends an error message string.
/// </summary>
public class R_FRIENDRESPONSE
{
    public string friendID;
    public int isAccept;
    public string errorMsg;

    public R_FRIENDRESPONSE(ByteBuffer[] bBuffer)
    {
        friendID = PKMAKER.get_String(bBuffer);
        isAccept = PKMAKER.get_Byte(bBuffer);
        errorMsg = PKMAKER.get_String(bBuffer);
    }
}

/// <summary>
/// Friend removal request carrying only the friend id.
/// </summary>
public class S_DELETEFRIEND
{
    public string friendID;

    public S_DELETEFRIEND() { }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_String(bBuffer, friendID);

        GameSocket.WritePacket((int)ClientGamePacket.S_DELETEFRIEND, bBuffer.array(), bBuffer._nAddPos);
    }
}

/// <summary>
/// Like request carrying only the target id.
/// </summary>
public class S_LIKESOMEONE
{
    public string targetID;

    public S_LIKESOMEONE() { }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_String(bBuffer, targetID);

        GameSocket.WritePacket((int)ClientGamePacket.S_LIKESOMEONE, bBuffer.array(), bBuffer._nAddPos);
    }
}

/// <summary>
/// Generic success reply. Like R_COMMON_ERROR, it starts with an Int32 orgPacketNo, but it carries
/// nothing after it.
/// </summary>
public class R_COMMONSUCCESS
{
    public int orgPacketNo;

    public R_COMMONSUCCESS(ByteBuffer[] bBuffer)
    {
        orgPacketNo = PKMAKER.get_Int32(bBuffer);
    }

}

/// <summary>
/// Adds targetID to the message block list. It is sent with S_MESSAGEBLOCKADD, and
/// S_DELMESSAGEBLOCKUSER reverses it.
/// </summary>
public class S_ADDMESSAGEBLOCKUSER
{
    public string targetID;

    public S_ADDMESSAGEBLOCKUSER() { }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_String(bBuffer, targetID);

        GameSocket.WritePacket((int)ClientGamePacket.S_MESSAGEBLOCKADD, bBuffer.array(), bBuffer._nAddPos);
    }
}

/// <summary>
/// Same body as the add request, one id string, distinguished only by the S_MESSAGEBLOCKDEL packet
/// code.
/// </summary>
public class S_DELMESSAGEBLOCKUSER
{
    public string targetID;

    public S_DELMESSAGEBLOCKUSER() { }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_String(bBuffer, targetID);

        GameSocket.WritePacket((int)ClientGamePacket.S_MESSAGEBLOCKDEL, bBuffer.array(), bBuffer._nAddPos);
    }
}

/// <summary>
/// Block list request with an empty body.
/// </summary>
public class S_GET_MESSAGEBLOCKUSERLIST
{
    public S_GET_MESSAGEBLOCKUSERLIST() { }

    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        GameSocket.WritePacket((int)ClientGamePacket.S_MESSAGEBLOCKLIST_REQ, bBuffer.array(), bBuffer._nAddPos);
    }
}

/// <summary>
/// Block list reply. The whole payload goes through SerializableList into stMessageBlockUser
/// entries.
/// </summary>
public class R_GET_MESSAGEBLOCKUSERLIST
{
    public SerializableList<stMessageBlockUser> blockUserList = new SerializableList<stMessageBlockUser>();

    public R_GET_MESSAGEBLOCKUSERLIST(ByteBuffer[] bBuffer)
    {
        blockUserList.set(bBuffer);
    }
}
