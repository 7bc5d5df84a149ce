// Global enums and constants that the scripts name but no other file declares.

/// <summary>
/// Platform codes held in gPTBuffer.deviceType and sent as nOSTYPE. Constants rather than an
/// enum, because LogoScene assigns them to the int field without a cast. Android 1, iOS 2 and PC 3
/// are the numbers that the rest of the code compares deviceType with; 4 is the web player
/// (GameMain and C_GameMain treat 3 and 4 alike).
/// </summary>
public static class DEVICE_TYPE
{
	public const int kDeviceType_Android		= 1;
	public const int kDeviceType_IOS			= 2;
	public const int kDeviceType_PC				= 3;
	public const int kDeviceType_WindowPhone	= 4;	// set by LogoScene for the web players
	public const int PERLA_WEBPLAYER			= kDeviceType_WindowPhone;
	public const int VNG						= 5;
	public const int MYCARD						= 6;
}

/// <summary>
/// Login kind kept in gPTBuffer.IsLoginKind, saved under CONFIGIDX.LOGIN_KIND and sent as
/// loginKind. FACEBOOK is 2, the number OptionManager and FriendsManager use.
/// </summary>
public enum LOGIN_KIND
{
	DEFAULT		= 0,
	IDPASSWORD	= 1,
	FACEBOOK	= 2,
}

/// <summary>
/// Baduki bet status received in R_USERBATTING.nBETSTAT and kept in PYINFO.lastBet. The first
/// values are the same codes that BetButtons sends as PLAYBETTING_TYPE (0 pass/check, 1 call,
/// 2 fold, as the packet comments give), so a reply carries the code of its request. A fold is
/// stored as DIE, so BET_FOLD is DIE. BET_MAX means no bet this round.
/// </summary>
public enum BET
{
	CHECK		= 0,
	CALL		= 1,
	DIE			= 2,
	ANTE		= 3,
	DOUBLE		= 4,
	HALF		= 5,
	QUARTER		= 6,
	ALLIN		= 7,
	FULL		= 8,
	PASS		= 9,
	BET_FOLD	= DIE,
	BET_MAX		= 10,
}

/// <summary>
/// Bet request codes that BetButtons sends in S_USERBATTING.nBETSTAT (see BET).
/// </summary>
public enum PLAYBETTING_TYPE
{
	BATTING_28_CHECK		= (int)BET.CHECK,
	BATTING_28_CALLING		= (int)BET.CALL,
	BATTING_28_BASICFOLD	= (int)BET.DIE,
	BATTING_28_BBING		= (int)BET.ANTE,
	BATTING_28_DDADANG		= (int)BET.DOUBLE,
	BATTING_28_HALF			= (int)BET.HALF,
	BATTING_28_DPADA		= (int)BET.QUARTER,
	BATTING_28_ALLIN		= (int)BET.ALLIN,
}

/// <summary>
/// Index of a bet button in BetButtons.uMenu, in the slot order of AllBtnDisable.
/// </summary>
public enum BUTTON_IMDEX
{
	DIE		= 0,
	CHECK	= 1,
	BET		= 2,
	CALL	= 3,
	HALF	= 4,
	DOUBLE	= 5,
}

/// <summary>
/// Card-change voices: the three rounds, then (CHANGE)(cards changed + 2), so one card is ONECUT
/// (3) and four cards is BOX (6).
/// </summary>
public enum CHANGE
{
	MORNING		= 0,
	NOON		= 1,
	EVENING		= 2,
	ONECUT		= 3,
	TWOCUT		= 4,
	THREECUT	= 5,
	BOX			= 6,
}

/// <summary>
/// Seats of the Baduki table, 0 (own seat) to 4.
/// </summary>
public enum PLAYER
{
	PLAYER_0	= 0,
	PLAYER_4	= 4,
}

/// <summary>
/// Best Baduki hand of the profile history: the JOKBO codes under the profile's names.
/// </summary>
public enum BadukiValue_Result
{
	NONE			= (int)JOKBO._EMPTY,
	A_TOP			= (int)JOKBO._TOP,
	A_TWO			= (int)JOKBO._TWOBASE,
	A_BASE			= (int)JOKBO._BASE_K,
	A_MADE			= (int)JOKBO._BASE_Q,
	A_MADE_J		= (int)JOKBO._BASE_J,
	A_MADE_10		= (int)JOKBO._BASE_10,
	A_MADE_9		= (int)JOKBO._BASE_9,
	A_MADE_8		= (int)JOKBO._BASE_8,
	A_MADE_7		= (int)JOKBO._BASE_7,
	A_MADE_6		= (int)JOKBO._BASE_6,
	A_MADE_5		= (int)JOKBO._BASE_5,
	A_MADE_4		= (int)JOKBO._BASE_4,
	A_MADE_3		= (int)JOKBO._BASE_3,
	TYPE_K_MADE		= (int)JOKBO._MADE_K,
	TYPE_Q_MADE		= (int)JOKBO._MADE_Q,
	TYPE_J_MADE		= (int)JOKBO._MADE_J,
	TYPE_10_MADE	= (int)JOKBO._MADE_10,
	TYPE_9_MADE		= (int)JOKBO._MADE_9,
	TYPE_8_MADE		= (int)JOKBO._MADE_8,
	TYPE_7_MADE		= (int)JOKBO._MADE_7,
	TYPE_6_MADE		= (int)JOKBO._MADE_6,
	TYPE_5_MADE		= (int)JOKBO._MADE_5,
	A_MADE7_THIRD	= (int)JOKBO._MADE_TH,
	A_MADE7_SECOND	= (int)JOKBO._MADE_SE,
	A_GOLD_FRONT	= (int)JOKBO._MADE_G,
}

/// <summary>
/// Best Capsa hand of the profile history: the MAX_JOKBO codes under the profile's names.
/// </summary>
public enum Capsa_Jokbo_Info
{
	NOTHING					= (int)MAX_JOKBO._NONE,
	HIGH_CARD				= (int)MAX_JOKBO._TOP,
	ONEPAIR					= (int)MAX_JOKBO._ONEPAIR,
	TWOPAIR					= (int)MAX_JOKBO._TWOPAIR,
	TRIPLE					= (int)MAX_JOKBO._TRIPLE,
	STRAIGHT				= (int)MAX_JOKBO._STRAIGHT,
	FLUSH					= (int)MAX_JOKBO._FLUSH,
	FULL_HOUSE				= (int)MAX_JOKBO._FULLHOUSE,
	FOURCARD				= (int)MAX_JOKBO._POKER,
	STRAIGHT_FLUSH			= (int)MAX_JOKBO._NORMAL_SF,
	ROYAL_STRAIGHT_FLUSH	= (int)MAX_JOKBO._ROYAL_SF,
	THREE_FLUSH				= (int)MAX_JOKBO._THREE_FLUSH,
	THREE_STRAIGHT			= (int)MAX_JOKBO._THREE_STRAIGHT,
	SIX_PAIRS				= (int)MAX_JOKBO._SIX_PAIR,
	DRAGON					= (int)MAX_JOKBO._DRAGON,
	GOLD_DRAGON				= (int)MAX_JOKBO._GOLD_DRAGON,
}

/// <summary>
/// Kind of a gift's item (stGift.itemKind): 1 money, 2 cash, as GiftAllItem shows them; other
/// kinds are items of the ItemKindDATA table.
/// </summary>
public enum ITEM_KIND
{
	ITEM_MONEY	= 1,
	ITEM_CASH	= 2,
}

/// <summary>
/// Kind of a gift (stGift.giftKind). The text code of kind n is 10000 + n (GiftListItem).
/// </summary>
public enum GIFT_TYPE
{
	GIFT_M_JOIN_CASH		= 1,
	GIFT_M_JOIN_MONEY		= 2,
	GIFT_M_CLEAR_QUEST		= 3,
	GIFT_M_CLEAR_ACHIVE		= 4,
	GIFT_M_CLEAR_ROTATION	= 5,
	GIFT_M_CLEAR_BLITZ		= 6,
	GIFT_M_EVENT_BOARD		= 7,
	GIFT_M_CLEAR_PUZZLE		= 8,
}

/// <summary>
/// Price currency of a shop item (ShopDATA.Price_Monetary, an index of MonetaryDATA). A dollar
/// price is in cents; any other currency shows as rupiah.
/// </summary>
public enum Monetary
{
	DOLLAR	= 1,
}
