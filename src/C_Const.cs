using UnityEngine;

public class C_Const
{
	#region CONST_CARD
	/// <summary>
	/// Private reference resolution the table coordinates are written against.
	/// </summary>
	const float SCREEN_W = 1280.0f;																												//카드 위치 백분율을 위해
	const float SCREEN_H = 720.0f;
	/// <summary>
	/// NO_COUNT is 13, one past NO_K; NO_ACE_VALUE is 14 and NO_NULL is 15, so a valid rank index
	/// is 0..12.
	/// </summary>
	public enum CARD_NUMBER : int { NO_A = 0 , NO_2 , NO_3 , NO_4 , NO_5 , NO_6 , NO_7 , NO_8 , NO_9 , NO_10 , NO_J
		, NO_Q ,NO_K ,NO_COUNT , NO_ACE_VALUE, NO_NULL = 15 };
	/// <summary>
	/// T_COUNT is 4 and T_NULL is 5; suit indices 0..3 follow the same order as CARD_SEQUENCE.
	/// </summary>
	public enum CARD_TYPE : int { T_DIA = 0 , T_CLOVER , T_HEART , T_SPADE , T_COUNT , T_NULL = 5 };
	public static float[] CARD_WH = new float[] { 1.04f ,0.59f , 1.0f , 1.18f};																//UI카드 버튼 크기
	/// <summary>
	/// Row order is Hand, Enemy1, Enemy2, Enemy3, Big Card; that order is the first index of
	/// CARDS_XY.
	/// </summary>
	public static float[,] CARD_INIT_XY = new float[,] {																						// 카드 초기화 위치
		{ -374.0f , 78.0f} ,																														// Hand
		{ 214.0f , 226.0f } ,																													// Enemy1
		{ 325.0f , 22.0f } , 																													// Enemy2
		{ 214.0f , -182.0f } ,																													// Enemy3
		{ -160.0f, 190.0f}																														// Big Card
	};
	/// <summary>
	/// Index i is the letter for CARD_TYPE i: 'd' for T_DIA through 's' for T_SPADE.
	/// </summary>
	public static char[] CARD_SEQUENCE = new char[]{ 'd','c','h','s'};
  	/// <summary>
  	/// The gaps must stay declared above CARDS_XY. Static initializers run in text order, so moving
  	/// them below would read 0 here.
  	/// </summary>
  	public static int MY_GAP_X = 47 , MY_GAP_Y = -87;																							// X축 간격(핸드)
	public static int PLAYER_GAP_X = 28 , PLAYER_GAP_Y = -51;																					// X축 간격(플레이어)
	public static int BIGCARD_GAP_X = 130 , BIGCARD_GAP_Y = -210;																				// X축 간격(BigCard)
	public static int CARD_CHECK_W = 57 , CARD_CHECK_H = 80;																					// 카드 체크 창 크기(확대)
	/// <summary>
	/// Indexed [seat, slot, x/y]: 5 seats by 13 slots, with 3 slots on the first line and 5 on each
	/// of the next two. Each slot is the seat origin plus gap times column and line. Example: [0,4]
	/// is (-374 + 47, 78 - 87) = (-327, -9). [4,12] is (-160 + 4*130, 190 + 2*(-210)) = (360,
	/// -230). It reads CARD_INIT_XY, so it must stay below it.
	/// </summary>
	public static float[,,] CARDS_XY = new float[,,] {																							// 카드 총체 위치
		{	
			{ CARD_INIT_XY[0,0] , CARD_INIT_XY[0,1] } ,																							// 0열         0행
			{ CARD_INIT_XY[0,0] + 1 * MY_GAP_X , CARD_INIT_XY[0,1] },																			// 0열         1행
			{ CARD_INIT_XY[0,0] + 2 * MY_GAP_X , CARD_INIT_XY[0,1] },																			// 0열         2행
			
			{ CARD_INIT_XY[0,0] , CARD_INIT_XY[0,1] + 1 * MY_GAP_Y} ,																			// 1열         0행
			{ CARD_INIT_XY[0,0] + 1 * MY_GAP_X , CARD_INIT_XY[0,1] + 1 * MY_GAP_Y} ,															// 1열         1행
			{ CARD_INIT_XY[0,0] + 2 * MY_GAP_X , CARD_INIT_XY[0,1] + 1 * MY_GAP_Y} ,															// 1열         2행
			{ CARD_INIT_XY[0,0] + 3 * MY_GAP_X , CARD_INIT_XY[0,1] + 1 * MY_GAP_Y} ,															// 1열         3행
			{ CARD_INIT_XY[0,0] + 4 * MY_GAP_X , CARD_INIT_XY[0,1] + 1 * MY_GAP_Y}  ,															// 1열         4행
			
			{ CARD_INIT_XY[0,0] , CARD_INIT_XY[0,1] + 2 * MY_GAP_Y} ,																			// 2열         0행
			{ CARD_INIT_XY[0,0] + 1 * MY_GAP_X , CARD_INIT_XY[0,1] + 2 * MY_GAP_Y} ,															// 2열         1행
			{ CARD_INIT_XY[0,0] + 2 * MY_GAP_X , CARD_INIT_XY[0,1] + 2 * MY_GAP_Y} ,															// 2열         2행
			{ CARD_INIT_XY[0,0] + 3 * MY_GAP_X , CARD_INIT_XY[0,1] + 2 * MY_GAP_Y} ,															// 2열         3행
			{ CARD_INIT_XY[0,0] + 4 * MY_GAP_X , CARD_INIT_XY[0,1] + 2 * MY_GAP_Y} 	 															// 2열         4행
		} ,																																		// Hand
		{	
			{ CARD_INIT_XY[1,0] , CARD_INIT_XY[1,1] } ,																							// 0열         0행
			{ CARD_INIT_XY[1,0] + 1 * PLAYER_GAP_X , CARD_INIT_XY[1,1] },																		// 0열         1행
			{ CARD_INIT_XY[1,0] + 2 * PLAYER_GAP_X , CARD_INIT_XY[1,1] },																		// 0열         2행
			
			{ CARD_INIT_XY[1,0] , CARD_INIT_XY[1,1] + 1 * PLAYER_GAP_Y} ,																		// 1열         0행
			{ CARD_INIT_XY[1,0] + 1 * PLAYER_GAP_X , CARD_INIT_XY[1,1] + 1 * PLAYER_GAP_Y} ,													// 1열         1행
			{ CARD_INIT_XY[1,0] + 2 * PLAYER_GAP_X , CARD_INIT_XY[1,1] + 1 * PLAYER_GAP_Y} ,													// 1열         2행
			{ CARD_INIT_XY[1,0] + 3 * PLAYER_GAP_X , CARD_INIT_XY[1,1] + 1 * PLAYER_GAP_Y} ,													// 1열         3행
			{ CARD_INIT_XY[1,0] + 4 * PLAYER_GAP_X , CARD_INIT_XY[1,1] + 1 * PLAYER_GAP_Y}  ,													// 1열         4행
			
			{ CARD_INIT_XY[1,0] , CARD_INIT_XY[1,1] + 2 * PLAYER_GAP_Y} ,																		// 2열         0행
			{ CARD_INIT_XY[1,0] + 1 * PLAYER_GAP_X , CARD_INIT_XY[1,1] + 2 * PLAYER_GAP_Y} ,													// 2열         1행
			{ CARD_INIT_XY[1,0] + 2 * PLAYER_GAP_X , CARD_INIT_XY[1,1] + 2 * PLAYER_GAP_Y} ,													// 2열         2행
			{ CARD_INIT_XY[1,0] + 3 * PLAYER_GAP_X , CARD_INIT_XY[1,1] + 2 * PLAYER_GAP_Y} ,													// 2열         3행
			{ CARD_INIT_XY[1,0] + 4 * PLAYER_GAP_X , CARD_INIT_XY[1,1] + 2 * PLAYER_GAP_Y} 	 													// 2열         4행
		} ,																																		// Enemy1
		{	
			{ CARD_INIT_XY[2,0] , CARD_INIT_XY[2,1] } ,																							// 0열         0행
			{ CARD_INIT_XY[2,0] + 1 * PLAYER_GAP_X , CARD_INIT_XY[2,1] },																		// 0열         1행
			{ CARD_INIT_XY[2,0] + 2 * PLAYER_GAP_X , CARD_INIT_XY[2,1] },																		// 0열         2행
			
			{ CARD_INIT_XY[2,0] , CARD_INIT_XY[2,1] + 1 * PLAYER_GAP_Y} ,																		// 1열         0행
			{ CARD_INIT_XY[2,0] + 1 * PLAYER_GAP_X , CARD_INIT_XY[2,1] + 1 * PLAYER_GAP_Y} ,													// 1열         1행
			{ CARD_INIT_XY[2,0] + 2 * PLAYER_GAP_X , CARD_INIT_XY[2,1] + 1 * PLAYER_GAP_Y} ,													// 1열         2행
			{ CARD_INIT_XY[2,0] + 3 * PLAYER_GAP_X , CARD_INIT_XY[2,1] + 1 * PLAYER_GAP_Y} ,													// 1열         3행
			{ CARD_INIT_XY[2,0] + 4 * PLAYER_GAP_X , CARD_INIT_XY[2,1] + 1 * PLAYER_GAP_Y}  ,													// 1열         4행
			
			{ CARD_INIT_XY[2,0] , CARD_INIT_XY[2,1] + 2 * PLAYER_GAP_Y} ,																		// 2열         0행
			{ CARD_INIT_XY[2,0] + 1 * PLAYER_GAP_X , CARD_INIT_XY[2,1] + 2 * PLAYER_GAP_Y} ,													// 2열         1행
			{ CARD_INIT_XY[2,0] + 2 * PLAYER_GAP_X , CARD_INIT_XY[2,1] + 2 * PLAYER_GAP_Y} ,													// 2열         2행
			{ CARD_INIT_XY[2,0] + 3 * PLAYER_GAP_X , CARD_INIT_XY[2,1] + 2 * PLAYER_GAP_Y} ,													// 2열         3행
			{ CARD_INIT_XY[2,0] + 4 * PLAYER_GAP_X , CARD_INIT_XY[2,1] + 2 * PLAYER_GAP_Y} 	 													// 2열         4행
		} ,																																		// Enemy2
		{																																		
			{ CARD_INIT_XY[3,0] , CARD_INIT_XY[3,1] } ,																							// 0열         0행
			{ CARD_INIT_XY[3,0] + 1 * PLAYER_GAP_X , CARD_INIT_XY[3,1] },																		// 0열         1행
			{ CARD_INIT_XY[3,0] + 2 * PLAYER_GAP_X , CARD_INIT_XY[3,1] },																		// 0열         2행
			
			{ CARD_INIT_XY[3,0] , CARD_INIT_XY[3,1] + 1 * PLAYER_GAP_Y} ,																		// 1열         0행
			{ CARD_INIT_XY[3,0] + 1 * PLAYER_GAP_X , CARD_INIT_XY[3,1] + 1 * PLAYER_GAP_Y} ,													// 1열         1행
			{ CARD_INIT_XY[3,0] + 2 * PLAYER_GAP_X , CARD_INIT_XY[3,1] + 1 * PLAYER_GAP_Y} ,													// 1열         2행
			{ CARD_INIT_XY[3,0] + 3 * PLAYER_GAP_X , CARD_INIT_XY[3,1] + 1 * PLAYER_GAP_Y} ,													// 1열         3행
			{ CARD_INIT_XY[3,0] + 4 * PLAYER_GAP_X , CARD_INIT_XY[3,1] + 1 * PLAYER_GAP_Y}  ,													// 1열         4행
			
			{ CARD_INIT_XY[3,0] , CARD_INIT_XY[3,1] + 2 * PLAYER_GAP_Y} ,																		// 2열         0행
			{ CARD_INIT_XY[3,0] + 1 * PLAYER_GAP_X , CARD_INIT_XY[3,1] + 2 * PLAYER_GAP_Y} ,													// 2열         1행
			{ CARD_INIT_XY[3,0] + 2 * PLAYER_GAP_X , CARD_INIT_XY[3,1] + 2 * PLAYER_GAP_Y} ,													// 2열         2행
			{ CARD_INIT_XY[3,0] + 3 * PLAYER_GAP_X , CARD_INIT_XY[3,1] + 2 * PLAYER_GAP_Y} ,													// 2열         3행
			{ CARD_INIT_XY[3,0] + 4 * PLAYER_GAP_X , CARD_INIT_XY[3,1] + 2 * PLAYER_GAP_Y} 	 													// 2열         4행
		} ,																																		// Enemy3
		{																																		// 각 열 카드번호 좌표
			{ CARD_INIT_XY[4,0] , CARD_INIT_XY[4,1] } ,																							// 0열         0행
			{ CARD_INIT_XY[4,0] + 1 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] },																		// 0열         1행
			{ CARD_INIT_XY[4,0] + 2 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] },																		// 0열         2행
			
			{ CARD_INIT_XY[4,0] , CARD_INIT_XY[4,1] + 1 * BIGCARD_GAP_Y} ,																		// 1열         0행
			{ CARD_INIT_XY[4,0] + 1 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] + 1 * BIGCARD_GAP_Y} ,													// 1열         1행
			{ CARD_INIT_XY[4,0] + 2 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] + 1 * BIGCARD_GAP_Y} ,													// 1열         2행
			{ CARD_INIT_XY[4,0] + 3 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] + 1 * BIGCARD_GAP_Y} ,													// 1열         3행
			{ CARD_INIT_XY[4,0] + 4 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] + 1 * BIGCARD_GAP_Y}  ,													// 1열         4행
			
			{ CARD_INIT_XY[4,0] , CARD_INIT_XY[4,1] + 2 * BIGCARD_GAP_Y} ,																		// 2열         0행
			{ CARD_INIT_XY[4,0] + 1 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] + 2 * BIGCARD_GAP_Y} ,													// 2열         1행
			{ CARD_INIT_XY[4,0] + 2 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] + 2 * BIGCARD_GAP_Y} ,													// 2열         2행
			{ CARD_INIT_XY[4,0] + 3 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] + 2 * BIGCARD_GAP_Y} ,													// 2열         3행
			{ CARD_INIT_XY[4,0] + 4 * BIGCARD_GAP_X , CARD_INIT_XY[4,1] + 2 * BIGCARD_GAP_Y} 	 												// 2열         4행
		}
	};
	#endregion

	#region CONST_CARD_ANI
	/// <summary>
	/// 13 rows match the 13 slots in order. Each entry is written as a multiple of 60, so 2.5f * 60
	/// gives 150. The third and fourth columns of the 0-line rows hold plain 0 and 1 rather than
	/// multiples.
	/// </summary>
	public static float[,] OPEN_CARDS_TIME = new float[,] {
		{ 1.0f * 60.0f , 2.0f * 60.0f  , 0.0f , 1.0f} ,																												// Hand 1열---> 0열 백그라운드
		{ 1.0f * 60.0f , 2.5f * 60.0f  , 2.0f * 60.0f  , 1.5f * 60.0f} ,																											// Hand 0열---> 1열 (-->중간)
		{ 1.0f * 60.0f , 3.0f * 60.0f  , 2.0f * 60.0f  , 2.0f * 60.0f } ,																											// Hand 1열---> 2열 (-->마무리)
		
		{ 0.5f * 60.0f , 1.5f * 60.0f  , 0.0f , 1.0f} ,																												// Player 1 시작---> 0열 백그라운드
		{ 0.5f * 60.0f , 2.0f * 60.0f  , 1.0f * 60.0f  , 1.5f * 60.0f} ,																											// 1열 시작---> 1열 (-->중간)
		{ 0.5f * 60.0f , 2.5f * 60.0f  , 1.0f * 60.0f  , 2.0f * 60.0f } ,																											// 1열 시작---> 2열 (-->마무리)
		{ 0.5f * 60.0f , 3.0f * 60.0f  , 1.0f * 60.0f  , 2.5f * 60.0f } ,																											// 1열 시작---> 3열 (-->마무리)
		{ 0.5f * 60.0f , 3.5f * 60.0f  , 1.0f * 60.0f  , 3.0f * 60.0f } ,																											// 1열 시작---> 4열 (-->마무리)
	
		{ 0.0f * 60.0f , 1.5f * 60.0f  , 0.0f , 1.0f} ,																												// Player 2 시작---> 0열 백그라운드
		{ 0.0f * 60.0f , 2.0f * 60.0f  , 0.0f * 60.0f  , 1.5f * 60.0f} ,																											// 0열 시작---> 1열 (-->중간)
		{ 0.0f * 60.0f , 2.5f * 60.0f  , 0.0f * 60.0f  , 2.0f * 60.0f } ,																											// 0열 시작---> 2열 (-->마무리)
		{ 0.0f * 60.0f , 3.0f * 60.0f  , 0.0f * 60.0f  , 2.5f * 60.0f } ,																											// 0열 시작---> 3열 (-->마무리)
		{ 0.0f * 60.0f , 3.5f * 60.0f  , 0.0f * 60.0f  , 3.0f * 60.0f } ,																											// 0열 시작---> 4열 (-->마무리)
	};
	/// <summary>
	/// 13 slots in the same order as CARDS_XY, 29 apart in X. Its line Y values are fixed and do
	/// not follow MY_GAP_Y.
	/// </summary>
	public static float[,] OPEN_ANI_CARDS_XY = new float[,] {																														// Hand나 Player의 카드순서를 맨 마지막에(열림 연출 후 원상복귀)
	{ -387.0f , 9.0f } ,																																						// 0열 0행
	{ -358.0f , 9.0f } ,																																						// 0열 1행
	{ -329.0f , 9.0f } ,																																						// 0열 2행
	{ -387.0f , -87.0f } ,																																						// 1열 0행
	{ -358.0f , -87.0f } ,																																						// 1열 1행
	{ -329.0f , -87.0f } ,																																						// 1열 2행
	{ -300.0f , -87.0f } ,																																						// 1열 3행
	{ -271.0f , -87.0f } ,																																						// 1열 4행
	{ -387.0f , -165.0f } ,																																						// 2열 0행
	{ -358.0f , -165.0f } ,																																						// 2열 1행
	{ -329.0f , -165.0f } ,																																						// 2열 2행
	{ -300.0f , -165.0f } ,																																						// 2열 3행
	{ -271.0f , -165.0f } 																																						// 2열 4행
	};
	
	/// <summary>
	/// Indexed [seat 0..3, slot 0..12, x/y]. Each line shares one X, and Y is copied from CARDS_XY
	/// for the same seat and slot. Changing CARDS_XY therefore moves these too, and this table must
	/// be declared after it.
	/// </summary>
	public static float[,,] RESULT_ANI_CARDS_XY = new float[,,] { 																												// 승리시 마지막에 모이는 장소
		{																																										// 0열
			{  -318.0f,  CARDS_XY[0,0,1] }, {  -318.0f , CARDS_XY[0,1,1] }, {  -318.0f , CARDS_XY[0,2,1] } ,																		// Hand
			{  -260.0f , CARDS_XY[0,3,1] } , {  -260.0f , CARDS_XY[0,4,1] } , {  -260.0f , CARDS_XY[0,5,1] } , {  -260.0f , CARDS_XY[0,6,1] } , {  -260.0f , CARDS_XY[0,7,1] } ,  	// Player1
			{  -260.0f , CARDS_XY[0,8,1] } , {  -260.0f , CARDS_XY[0,9,1] } , {  -260.0f , CARDS_XY[0,10,1] } , {  -260.0f , CARDS_XY[0,11,1] } ,{  -260.0f , CARDS_XY[0,12,1] }  	// Player2	
		} ,																																										
		{																																										// 1열
			{  247.0f  , CARDS_XY[1,0,1] }, {  247.0f  , CARDS_XY[1,1,1] }, {  247.0f  , CARDS_XY[1,2,1] } ,																		// Hand
			{  262.0f  , CARDS_XY[1,3,1] }, {  262.0f  , CARDS_XY[1,4,1] }, {  262.0f  , CARDS_XY[1,5,1] }, {  262.0f  , CARDS_XY[1,6,1] }, {  262.0f  , CARDS_XY[1,7,1] },  	// Player1
			{  262.0f  , CARDS_XY[1,8,1] }, {  262.0f  , CARDS_XY[1,9,1] }, {  262.0f  , CARDS_XY[1,10,1] }, {  262.0f  , CARDS_XY[1,11,1] } , {  262.0f  , CARDS_XY[1,12,1] }  	// Player2	
		} ,																																										
		{																																										// 2열
			{  357.0f  , CARDS_XY[2,0,1] }, {  357.0f  , CARDS_XY[2,1,1] }, {  357.0f  , CARDS_XY[2,2,1] } ,																		// Hand
			{  376.0f  , CARDS_XY[2,3,1] }, {  376.0f  , CARDS_XY[2,4,1] }, {  376.0f  , CARDS_XY[2,5,1] }, {  376.0f  , CARDS_XY[2,6,1] }, {  376.0f  , CARDS_XY[2,7,1] },  	// Player1
			{  376.0f  , CARDS_XY[2,8,1] }, {  376.0f  , CARDS_XY[2,9,1] }, {  376.0f  , CARDS_XY[2,10,1] }, {  376.0f  , CARDS_XY[2,11,1] } , {  376.0f  , CARDS_XY[2,12,1] }  	// Player2	
		} ,																																										
		{																																										// 3열
			{  247.0f  , CARDS_XY[3,0,1] }, {  247.0f  , CARDS_XY[3,1,1] }, {  247.0f  , CARDS_XY[3,2,1] } ,																		// Hand
			{  262.0f  , CARDS_XY[3,3,1] }, {  262.0f  , CARDS_XY[3,4,1] }, {  262.0f  , CARDS_XY[3,5,1] }, {  262.0f  , CARDS_XY[3,6,1] }, {  262.0f  , CARDS_XY[3,7,1] },  	// Player1
			{  262.0f  , CARDS_XY[3,8,1] }, {  262.0f  , CARDS_XY[3,9,1] }, {  262.0f  , CARDS_XY[3,10,1] }, {  262.0f  , CARDS_XY[3,11,1] }, {  262.0f  , CARDS_XY[3,12,1] }  	// Player2	
		}																																										
	};
	
	/// <summary>
	/// Same indexing as RESULT_ANI_CARDS_XY, with Y again taken from CARDS_XY. X steps by 70 for
	/// seat 0 and by 40 for the other seats, for example 182, 222, 262, 302, 342.
	/// </summary>
	public static float[,,] RESULT_CARDS_XY = new float[,,] { 																														// 승패 결정 카드 위치
		{																																											// 0열
			{ -378.0f , CARDS_XY[0,0,1] }, { -308.0f  , CARDS_XY[0,1,1] }, { -238.0f , CARDS_XY[0,2,1] } ,																			// Hand
			{ -378.0f , CARDS_XY[0,3,1] }, { -308.0f  , CARDS_XY[0,4,1] }, { -238.0f , CARDS_XY[0,5,1] }, { -168.0f , CARDS_XY[0,6,1] }, { -98.0f , CARDS_XY[0,7,1] } ,	// Player1
			{ -378.0f , CARDS_XY[0,8,1] }, { -308.0f  , CARDS_XY[0,9,1] }, { -238.0f , CARDS_XY[0,10,1] }, { -168.0f , CARDS_XY[0,11,1] }, { -98.0f , CARDS_XY[0,12,1] }	// Player2
		} ,																																											
		{																																											// 1열
			{  206f  , CARDS_XY[1,0,1] }, {  246.0f  , CARDS_XY[1,1,1] }, {  286.0f , CARDS_XY[1,2,1] } ,																				// Hand
			{  182.0f ,  CARDS_XY[1,3,1] }, {  222.0f  , CARDS_XY[1,4,1] }, {  262.0f , CARDS_XY[1,5,1] }, {  302.0f ,  CARDS_XY[1,6,1] }, {  342.0f ,  CARDS_XY[1,7,1] } ,	// Player1
			{  182.0f  , CARDS_XY[1,8,1] }, {  222.0f ,  CARDS_XY[1,9,1] }, {  262.0f  , CARDS_XY[1,10,1] }, {  302.0f , CARDS_XY[1,11,1] } , {  342.0f , CARDS_XY[1,12,1] }		// Player2	
		} ,																																											
		{																																											// 2열
			{  317.0f  , CARDS_XY[2,0,1] }, {  357.0f  , CARDS_XY[2,1,1] }, {  397.0f  , CARDS_XY[2,2,1] } ,																		// Hand
			{  296.0f  , CARDS_XY[2,3,1] }, {  336.0f  , CARDS_XY[2,4,1] }, {  376.0f  , CARDS_XY[2,5,1] }, {  416.0f  , CARDS_XY[2,6,1] }, {  456.0f  , CARDS_XY[2,7,1] } ,	// Player1
			{  296.0f  , CARDS_XY[2,8,1] }, {  336.0f  , CARDS_XY[2,9,1] }, {  376.0f  , CARDS_XY[2,10,1] }, {  416.0f  , CARDS_XY[2,11,1] }, {  456.0f  , CARDS_XY[2,12,1] }	// Player2	
		} ,																																											
		{																																											// 3열
			{  206.0f  , CARDS_XY[3,0,1] }, {  246.0f  , CARDS_XY[3,1,1] }, {  286.0f  , CARDS_XY[3,2,1] } ,																		// Hand
			{  182.0f ,  CARDS_XY[3,3,1] }, {  222.0f  , CARDS_XY[3,4,1] }, {  262.0f  , CARDS_XY[3,5,1] }, {  302.0f , CARDS_XY[3,6,1] }, {  342.0f , CARDS_XY[3,7,1] } ,	// Player1
			{  182.0f ,  CARDS_XY[3,8,1] }, {  222.0f  , CARDS_XY[3,9,1] }, {  262.0f  , CARDS_XY[3,10,1] }, {  302.0f , CARDS_XY[3,11,1] }, {  342.0f , CARDS_XY[3,12,1] }	// Player2			
		}																																											
	};

	/// <summary>
	/// One start point per seat 0..3, paired by index with STAMP_MOVE_END_XY.
	/// </summary>
	public static float[,] STAMP_MOVE_XY = new float[,] {																														// 도장 이동 시작 위치
		{ -148.0f , -130.0f } , { 190.0f , 98.0f } , { 303.0f , -107.0f } , { 190.0f , -311.0f }
	};
	public static float[,] STAMP_MOVE_END_XY = new float[,] {																													// 도장 이동 끝 위치
		{ -182.0f , -86.0f } , { 182.0f , 126.0f } , { 291.0f , -79.0f } , { 180.0f , -277.0f }
	};
	#endregion

	#region CONST_ENUM
	/// <summary>
	/// STEP_MAX is 18, one past the last step, so it works as a count and not as a step.
	/// </summary>
	public enum GAMESTEP {																															// 게임의 진행 상황
		IS_STOP = 0 ,			IS_DIVIDE ,				IS_START ,					IS_DIVIDE_ACTION , 
		IS_ARRANGE_CARD_START , IS_ARRANGE_CARD ,		IS_ARRANGE_CARD_SYNC ,		IS_ARRANGE_CARD_END , 
		IS_OPEN_LINE_READY ,	IS_OPEN_LINE_BACK ,		IS_OPEN_LINE_MIDDLE ,		IS_OPEN_LINE_FRONT ,
		IS_SEPARATE_HALFLIMIT_IW = IS_OPEN_LINE_BACK , IS_SEPARATE_NOLIMIT_IW = IS_OPEN_LINE_MIDDLE , IS_SEPARATE_MOVING_IW = IS_OPEN_LINE_FRONT ,	// 열린 줄
		IS_CALC_TOTAL_POINT ,	IS_WIN_3LINE ,			IS_OPENLINE_IW ,			IS_JACKPOT_ACTION , 
		IS_RESULT_WAIT ,		IS_STOP_WAIT ,		STEP_MAX
	}
	/// <summary>
	/// _TOP through _ROYAL_SF are 0..9 and _JOKBO_MAX is 10. A higher value means a higher hand.
	/// </summary>
	public enum GRADE_POINT {																													// 승패 패턴 계산 _ 1라인~2라인
		_TOP = 0 , 				_ONEPAIR ,				_TWOPAIR ,					_TRIPLE ,		
		_STRAIGHT ,				_FLUSH ,				_FULLHOUSE ,				_POKER , 		
		_NORMAL_SF ,			_ROYAL_SF , 			_JOKBO_MAX
	}																																											
	/// <summary>
	/// _NONE is 0; _SPECIAL_JOKBO_MAX is 6 and is a count.
	/// </summary>
	public enum SPECIAL_GRADE_POINT {																											// 승패 패턴 계산 _ 스페셜
		_NONE = 0 , 			_THREE_FLUSH , 			_THREE_STRAIGHT , 			_SIX_PAIR , 
		_DRAGON ,				_GOLD_DRAGON ,			_SPECIAL_JOKBO_MAX
	}
	/// <summary>
	/// Rows of a hand as openCount counts them: front 0 (slots 0-2), middle 1 (3-7), back 2 (8-12).
	/// </summary>
	public enum CARD_LINE {
		FRONT_LINE = 0 ,		MIDDLE_LINE ,			BACK_LINE
	}
	/// <summary>
	/// Hand of a row: the GRADE_POINT values, which index SKELETON_JOKBO_NAME; SALAHSUSUN is its last entry.
	/// </summary>
	public enum JOKBO_TYPE {
		JOKBO_NO_PAIR = (int)GRADE_POINT._TOP ,			JOKBO_ONE_PAIR = (int)GRADE_POINT._ONEPAIR ,		JOKBO_TWO_PAIR = (int)GRADE_POINT._TWOPAIR ,
		JOKBO_TRIPLE = (int)GRADE_POINT._TRIPLE ,		JOKBO_STRAIGHT = (int)GRADE_POINT._STRAIGHT ,		JOKBO_FLUSH = (int)GRADE_POINT._FLUSH ,
		JOKBO_FULL_HOUSE = (int)GRADE_POINT._FULLHOUSE ,	JOKBO_FOUR_OF_A_KIND = (int)GRADE_POINT._POKER ,	JOKBO_STRAIGHT_FLUSH = (int)GRADE_POINT._NORMAL_SF ,
		JOKBO_ROYAL_STRAIGHT_FLUSH = (int)GRADE_POINT._ROYAL_SF ,						JOKBO_SALAHSUSUN = (int)GRADE_POINT._JOKBO_MAX
	}
	/// <summary>
	/// Special hand (nSpecialJokbo): the SPECIAL_GRADE_POINT values; 0 is none.
	/// </summary>
	public enum SPECIAL_JOKBO {
		JOKBO_THREE_FLUSH = (int)SPECIAL_GRADE_POINT._THREE_FLUSH ,	JOKBO_THREE_STRAIGHT = (int)SPECIAL_GRADE_POINT._THREE_STRAIGHT ,
		JOKBO_SIX_PAIRS = (int)SPECIAL_GRADE_POINT._SIX_PAIR ,			JOKBO_DRAGON = (int)SPECIAL_GRADE_POINT._DRAGON ,
		JOKBO_GOLD_DRAGON = (int)SPECIAL_GRADE_POINT._GOLD_DRAGON
	}
	#endregion
	
	#region ARRANGE_CARD
	/// <summary>
	/// Looked up by GRADE_POINT value: index 0..9 names the ranks in enum order. The eleventh entry
	/// sits at index 10, the value of _JOKBO_MAX.
	/// </summary>
	public static string[] SKELETON_JOKBO_NAME = new string[] {																				// 족보에 따른 SpriteAni의 Skeleton
		"high_card" , "pair" , "two_pair" , "three_of_a_kind" , "straight", "flush" ,"full_house" , 
		"four_of_a_kind" , "straight_flush" , "royal_straight_flush" , "salah_susun"
	};
	#endregion

	#region ACTIVECON
	/// <summary>
	/// Nine marks, three per line. They are 163 apart in X, and the lines are 124 apart in Y (132,
	/// 8, -116).
	/// </summary>
	public static float[,] ACTIVECON_XY = new float[,] {																														// 라인별로 활성화 컨디션 마크 위치
		{ -163.0f , 132.0f } , { 0.0f , 132.0f } , { 163.0f , 132.0f  } ,																											// 1라인
		{ -163.0f , 8.0f  } , { 0.0f , 8.0f  } , { 163.0f , 8.0f  } ,																												// 2라인
		{ -163.0f , -116.0f  } , { 0.0f , -116.0f  } , { 163.0f , -116.0f  }																										// 3라인
	};
	/// <summary>
	/// Four points; their order follows the trailing comments, not a numeric sequence.
	/// </summary>
	public static float[,] C_ACTIVECON_MOVE_XY = new float[,] {																			// 중국어 8컨디션 시 움직이는 ActiveCon 좌표
		{ -534.0f , 12.0f } ,																												// 4번째
		{ 444.0f , 197.0f } ,																												// 8번째
		{ 524.0f , -1.0f } ,																												// 6번째
		{ 444.0f , -200.0f },																												// 8번째
	};
	/// <summary>
	/// Five points, in the order given by the trailing comments.
	/// </summary>
	public static float[,] B_ACTIVECON_MOVE_XY = new float[,] {																			// 바둑이 6명 중국어 8컨디션 시 움직이는 ActiveCon 좌표
		{ 305.0f , -145.0f } ,																												// 바둑이 6명 중국어 8컨디션 시 5번째 위치
		{ 549.0f , 35.0f } ,																												// 7번째 위치

		{ 549.0f , 200.0f } ,																												// 8번째 위치
		{ -533.0f , 200.0f } ,																												// 6번째 위치
		
		{ -553.0f , 35.0f } ,																												// 4번째 위치
	};
	#endregion

}
