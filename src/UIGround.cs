/*
 * Runs the table's shared display: room labels, the pot and call amounts, three round markers, and
 * Spine animations for game start, round start and jackpot. Each round marker pairs a UITexture
 * with a Spine animation; PanRoundReset shows every texture and hides every Spine marker, while
 * DealCountVisible and PanRound swap in the Spine marker for the current round. Spine "time"
 * events carrying the value 2 switch the start and round animations to a hidden or looping state.
 * The jackpot path starts in ShowLolingJackPot, feeds the amount's digits to the chip animators,
 * stops them after three seconds, and lights comma sprites as chips report back through
 * ChipAniEnd.
 */
using UnityEngine;
using System.Collections;

public class UIGround : MonoBehaviour {

	public static UIGround	Instance;

	// 방 이름
	public UILabel			uRoomTitle;

	// 방 엔티
	public UILabel			uRoomAnte;

	// 배팅 타입
	public UILabel			_lbBetType;

	// GMark
	public UISprite			uRoomAnteGmark;

	// Private
	public UISprite			uRoomPrivateMark;

	// 누적 금액
	public UILabel			ulTotalGold = null;
	public UISprite			usTotalGold = null;

	// 콜금액
	public UILabel			ulCallGold = null;
	public UISprite			usCallGold = null;

	// 각 라운드 마크 
	public UITexture[]	uDealCount;

	// 각 라운드 마크 텍스트
	public UILabel[]	uDealText;

	public Spine.Unity.SkeletonAnimation[] m_SKDealCount;

	// 총액
	public long			totalMoney	= 0;

	// 콜 금액
	public long			callMoney	= 0;

	// 게임 시작 딜레이
	public GameObject	_objStartDelay = null;

	// 게임 종료시 info 애니메이션
	bool	exitInfoFadeOut	= false;

	// 게임 종료시 info 애니메이션
	float	exitInfoFadeBlend	= 0.0f;

	// =================================================Spine
	public Spine.Unity.SkeletonAnimation m_StartSpine;
	public Spine.Unity.SkeletonAnimation m_RoundSpine;
	public Spine.Unity.SkeletonAnimation jackpot_spine;
	public Animator[] Chip_Ani;

	long m_JackpotMoney = 0;

	public UISprite[] m_SMoneyCommaArray;

	//변경 후 대기 이펙트
	public GameObject m_GameStartObj = null;
	public GameObject m_PopupObj = null;

	// round on/off 텍스쳐.
	public Texture2D	m_RoundOn = null;
	public Texture2D	m_RoundOff = null;

	public GameObject	P_TotalMoney;

	int m_SKRoundCount;
	// ------------------------------------
    // GAME START
    // ------------------------------------
    void Awake() 
    {
        Instance = this;

        // The popup object is switched on as soon as this component wakes.
        m_PopupObj.SetActive(true);
	}
	
    // ------------------------------------
    // GAME START
    // ------------------------------------
    void Start() 
    {
		SetTotalCallMoney(0, 0);

		PanRoundReset ();
		PanRoundReset ();

	}

	public void TurnReset()
	{
		PanRoundReset ();
		// IS_CHANGE makes SetDealCount return without touching any marker.
		SetDealCount (GSTEP.IS_CHANGE, 0);
		SetTotalCallMoney(0, 0);
	}

	// =========================================
	// 방이름 ㅣ 입장료 ㅣ 배팅 타입 표기
	// =========================================
    public void SetRoomTitle(string title)
    {
		uRoomTitle.text = title;
    }

    public void SetRoomAnte(string nAnte)
    {
		// Appends " Chip" to the given text, e.g. "100" becomes "100 Chip".
		uRoomAnte.text = string.Format ("{0} Chip", nAnte);
    }

	public void SetBetType( int nType )
	{
	}

	// =========================================
	// 누적, 콜금액 표기
	// =========================================
	public void SetTotalMoney( long money )
	{
		totalMoney = money;
		// AssumeNaturalSize resizes the label to fit the newly formatted amount.
		ulTotalGold.text = Function.GetMoney(money, false, false);
		ulTotalGold.AssumeNaturalSize ();

	}
	public void SetCallMoney( long money )
	{
		callMoney = money;
		ulCallGold.text = Function.GetMoney(money, false, false);
		ulCallGold.AssumeNaturalSize ();

		// Only a positive call amount plays the pulse animation; 0 just updates the label.
		if (money > 0)
		{
			StartCoroutine( CallBetAni() );
		}
	}

	public void SetTotalCallMoney( long totalM, long callM )
	{
		SetTotalMoney( totalM );
		SetCallMoney( callM );
	}

	// =========================================
	// 라운드 ON/OFF
	// =========================================
	public void SetDealCount( GSTEP step, int nTime )
	{
		if( step == GSTEP.IS_CHANGE )
		{
			for( int i = 0; i < uDealCount.Length; i++)
			{
			}
			return;
		}

		int roundIndex = 0;

		if (step == GSTEP.IS_MORNING_CHANGE)
			roundIndex = 0;
		else if (step == GSTEP.IS_NOON_CHANGE)
			roundIndex = 1;
		else if (step == GSTEP.IS_EVENING_CHANGE)
			roundIndex = 2;
	}

	/// <summary>
	/// 잭팟 보여주기
	/// </summary>
	public void SetJakpot( long lJakpot ){

		// Applies the current skin before playing the one-shot jackpot animation on track 0.
		GameSceneManager.Instance.ChangeSpineSkin ( jackpot_spine );

		jackpot_spine.state.SetAnimation ( 0, "jackpot", false );

		string aJackpotStr = Function.int_2_char(lJakpot, false);
	}
	// =========================================
	// 게임 시작전 처리
	// =========================================
	public void ShowStartDelay( bool bIsShow, int nTime = 0 )
	{
		m_GameStartObj.SetActive (bIsShow);
	}

	// =========================================
	// game start spine 애니매이션
	// =========================================
	public void GameStartSpineAni( string aName )
	{
		GameSceneManager.Instance.ChangeSpineSkin ( m_StartSpine );

		// Starts at -100 and is raised to 4 by GameStartAni 0.1 s later, so the first frames of
		// the new animation stay behind other renderers.
		m_StartSpine.GetComponent<MeshRenderer> ().sortingOrder = -100;
		m_StartSpine.state.SetAnimation ( 0, aName, false );

		Invoke ("GameStartAni", 0.1f);
	}
	public void GameStartAni(){
		m_StartSpine.GetComponent<MeshRenderer> ().sortingOrder = 4;
	}
		// =========================================
		// game start spine event callback
		// =========================================
	public void SpineGameStartEvent(Spine.AnimationState state, int trackIndex, Spine.Event e) 
	{
		// Compares the event's string form with "time"; on value 2 the start animation drops back
		// to -100.
		if(e.ToString().Equals("time")){
			if( e.Int == 2 ){
				m_StartSpine.GetComponent<MeshRenderer> ().sortingOrder = -100;
			}
		}
	}

	// =========================================
	// game round spine 애니매이션
	// =========================================
	public void GameRoundSpineAni( int aRound )
	{
		// Reinitializes the skeleton before the new round animation is set.
		m_RoundSpine.Initialize (true);
		// Stored so the event handlers can build the replay name; aRound is 1-based, e.g. 2 gives
		// "round2_start" then "round2_replay".
		m_SKRoundCount = aRound;
		GameSceneManager.Instance.ChangeSpineSkin ( m_RoundSpine );

		m_RoundSpine.state.SetAnimation ( 0, "round"+aRound+"_start", false );
		m_RoundSpine.GetComponent<MeshRenderer> ().sortingOrder = 10;

		// PanRoundReset and RoundReset remove this handler again.
		m_RoundSpine.state.Event += SpineBigRoundEvent;

		DealCountVisible (aRound);
	}
	public void SpineBigRoundEvent(Spine.AnimationState state, int trackIndex, Spine.Event e) 
	{
		if(e.ToString().Equals("time")){
			if( e.Int == 2 ){
				m_RoundSpine.GetComponent<MeshRenderer> ().sortingOrder = 10;
				// Switches from the one-shot start animation to a looping replay of the same
				// round.
				m_RoundSpine.state.SetAnimation ( 0, "round"+m_SKRoundCount+"_replay", true );
			}
		}
	}

	public void SpineSmallRoundEvent(Spine.AnimationState state, int trackIndex, Spine.Event e) 
	{
		if(e.ToString().Equals("time")){
			if( e.Int == 2 ){
				// m_SKRoundCount is 1-based, so round 1 uses m_SKDealCount[0].
				m_SKDealCount[m_SKRoundCount-1].state.SetAnimation ( 0, "round"+m_SKRoundCount+"_replay", true );
			}
		}
	}

	void DealCountVisible(int aVisibleIndex){
		
		// Three markers are assumed; aVisibleIndex is 1-based, so 1 hides texture 0 and plays
		// Spine marker 0 while textures 1 and 2 show. An index outside 1 to 3 shows every texture
		// and hides every Spine marker.
		for (int i = 0; i < 3; i++) {
			if (i == (aVisibleIndex-1)) {
				uDealCount [i].enabled = false;
				m_SKDealCount[i].gameObject.SetActive(true);
				m_SKDealCount[i].GetComponent<MeshRenderer> ().sortingOrder = 2;
				m_SKDealCount[i].state.SetAnimation ( 0, "round"+(i+1)+"_start", false  );
			}else{
				uDealCount [i].enabled = true;
				m_SKDealCount[i].gameObject.SetActive(false);
				m_SKDealCount[i].GetComponent<MeshRenderer> ().sortingOrder = -100;
			}

		}

		// Card selection opens after the marker change unless GameMain reports GS_isDie.
		ShowCardSelect ();
	}

	// =========================================
	// 라운드 ON/OFF
	// =========================================
	public void PanRound( int aRound )
	{
		switch (aRound) 
		{
		case 1:
			DealCountVisible (aRound);
			uDealCount [0].enabled = false;
			uDealCount [1].enabled = true;
			uDealCount [2].enabled = true;
			m_SKDealCount [0].gameObject.SetActive (true);
			m_SKDealCount [1].gameObject.SetActive (false);
			m_SKDealCount [2].gameObject.SetActive (false);

			m_SKDealCount [0].state.SetAnimation ( 0, "round1_start", false );
			ShowCardSelect ();

			break;
		// Rounds 2 and 3 set the same pattern inline for their index: that round's texture off,
		// its Spine marker on and playing its start animation.
		case 2:
			uDealCount [0].enabled = true;
			uDealCount [1].enabled = false;
			uDealCount [2].enabled = true;
			m_SKDealCount [0].gameObject.SetActive (false);
			m_SKDealCount [1].gameObject.SetActive (true);
			m_SKDealCount [2].gameObject.SetActive (false);

			m_SKDealCount [1].state.SetAnimation ( 0, "round2_start", false );
			ShowCardSelect ();
			break;
		case 3:
			uDealCount [0].enabled = true;
			uDealCount [1].enabled = true;
			uDealCount [2].enabled = false;
			m_SKDealCount [0].gameObject.SetActive (false);
			m_SKDealCount [1].gameObject.SetActive (false);
			m_SKDealCount [2].gameObject.SetActive (true);

			m_SKDealCount [2].state.SetAnimation ( 0, "round3_start", false );
			ShowCardSelect ();
			break;
		// Any round outside 1 to 3 changes nothing.
		default:
			break;
		}
	}

	/// <summary>
	/// After aDelay, scales obj to 1 over 0.2 s, waits 0.3 s, then switches the marker to the on
	/// texture and opens card selection on the same GS_isDie condition as ShowCardSelect.
	/// </summary>
	IEnumerator Scale1F( GameObject obj, float aDelay, UITexture aSprite )
	{
		yield return new WaitForSeconds(aDelay);

		TweenScale.Begin( obj, 0.2f, new Vector2( 1.0f, 1.0f ));
		yield return new WaitForSeconds(0.3f);
		aSprite.mainTexture = m_RoundOn;
		if (!GameMain.Instance.GS_isDie) 
		{
			CardSelect.Instance.ShowCardSelect ();
			ButtonMgr.Instance._BetButton.SetEnablePanel (false);
		}
	}
	void ShowCardSelect()
	{
		if (!GameMain.Instance.GS_isDie) 
		{
			CardSelect.Instance.ShowCardSelect ();
			ButtonMgr.Instance._BetButton.SetEnablePanel (false);
		}
	}

	public void PanRoundReset(){

		// Hides the round and start animations at -100, detaches the round handler and attaches
		// the start handler.
		m_RoundSpine.Initialize (true);
		m_RoundSpine.GetComponent<MeshRenderer> ().sortingOrder = -100;
		m_RoundSpine.state.Event -= SpineBigRoundEvent;
		m_StartSpine.Initialize (true);
		m_StartSpine.GetComponent<MeshRenderer> ().sortingOrder = -100;
		m_StartSpine.state.Event += SpineGameStartEvent;


		// Assumes uDealCount has at least as many entries as m_SKDealCount.
		for (int i = 0, len = m_SKDealCount.Length; i < len; i++) {
			m_SKDealCount[i].Initialize (true);
			m_SKDealCount [i].GetComponent<MeshRenderer> ().sortingOrder = -100;
			m_SKDealCount [i].state.Event += SpineSmallRoundEvent;
			uDealCount [i].enabled = true;
		}
		// A second pass deactivates each Spine marker, leaving only the round textures visible.
		for (int i = 0, len = m_SKDealCount.Length; i < len; i++) {
			m_SKDealCount[i].gameObject.SetActive(false);
			uDealCount [i].enabled = true;
		}
	}

	public void RoundReset(){
		// Hides the round animation and detaches its handler without reinitializing the skeleton,
		// unlike PanRoundReset.
		m_RoundSpine.GetComponent<MeshRenderer> ().sortingOrder = -100;
		m_RoundSpine.state.Event -= SpineBigRoundEvent;
	}

	public void PanCallPanAni()
	{
		StartCoroutine( CallBetAni() );
	}

	IEnumerator CallBetAni()
	{
		// Waits 0.5 s, turns the call label white while it bounces up to 1.5x over 0.3 s, then
		// after 0.4 s restores the old colour and shrinks it back to 1 over 0.1 s.
		yield return new WaitForSeconds(0.5f);

		Color c = ulCallGold.color;
		ulCallGold.color = new Color (1.0f, 1.0f, 1.0f);

		TweenScale ts = TweenScale.Begin( ulCallGold.gameObject, 0.3f, new Vector2( 1.5f, 1.5f ));
		ts.method = UITweener.Method.BounceIn;

		yield return new WaitForSeconds(0.4f);
		ulCallGold.color = c;

		TweenScale.Begin( ulCallGold.gameObject, 0.1f, new Vector2( 1.0f, 1.0f ));
	}

	int chipEndCnt = 0;

	// 쿠아드 족보 시작~
	public void ShowLolingJackPot( long aMoney )
	{
		GameSceneManager.Instance.ChangeSpineSkin ( jackpot_spine );

		jackpot_spine.state.SetAnimation ( 0, "jackpot", false );

		m_JackpotMoney = aMoney;

		// Restarts the count so ChipAniEnd tallies this jackpot's chips from zero.
		chipEndCnt = 0;

		// Inactive chip animators are switched on first; the loop below then initializes every
		// chip, including those just switched on.
		for (int i = 0; i < Chip_Ani.Length; i++) {
			if( !Chip_Ani[i].gameObject.activeSelf ){
				Chip_Ani[i].gameObject.SetActive( true );
				Chip_Ani[i].gameObject.GetComponent<ChipAniEvent>().ChipInitialize();
			}
		}

		// Commas stay hidden until enough chips report that they finished.
		for (int i = 0, len = m_SMoneyCommaArray.Length; i < len; i++) {
			m_SMoneyCommaArray[i].enabled = false;
		}

		for (int i = 0; i < Chip_Ani.Length; i++) {
			Chip_Ani[i].gameObject.GetComponent<ChipAniEvent>().ChipInitialize();
		}


		// The amount's digits as characters, most significant first; e.g. 1234567 gives '1'
		// through '7'.
		char[] aJackpotArray = m_JackpotMoney.ToString ().ToCharArray ();

		Set_Chip_Animation (aJackpotArray, Chip_Ani);

		// After 3 s SetEndChip stops each chip that is active.
		Invoke ("SetEndChip", 3.0f);
	}
	/// <summary>
	/// 잭팟 칩 멈춤 처리
	/// </summary>
	void SetEndChip(){
		char[] aJackpotArray = m_JackpotMoney.ToString ().ToCharArray ();
		for (int i = 0; i < Chip_Ani.Length; i++)
		{
			if( Chip_Ani[i].gameObject.activeSelf ){
				Chip_Ani[i].gameObject.GetComponent<ChipAniEvent>().SetEndChip(this.gameObject);
			}
		}
	}

	/// <summary>
	/// 칩 이미지 켜주기..
	/// </summary>
	public void Set_Chip_Animation(char[] chip, Animator[] ani) {

		// isBar stays true for chips that have a matching digit and turns false for good from the
		// first chip past the digit count.
		bool isBar = true;

		int idx = 0;
		// Chips are filled from the last digit backwards, so chip 0 gets the ones digit; e.g.
		// digits "1234" with six chips give '4','3','2','1', then '0','0'.
		int ani_cnt = chip.Length - 1;
		for (int i = 0; i < ani.Length; i++) {
			if (i > chip.Length -1) {
				isBar = false;
			} else {
				// idx is i+6 while a digit exists and keeps its last value for the chips after;
				// with 4 digits, chips 4 and 5 reuse 9.
				idx = i + 6;
			}

			if (ani_cnt < 0) {
				ani[i].GetComponent<ChipAniEvent>().SetChipNum(this.gameObject, '0', idx, isBar);
			} else {
				ani[i].GetComponent<ChipAniEvent>().SetChipNum(this.gameObject, chip[ani_cnt], idx, isBar);
			}
			ani_cnt--;
		}
	}

	public void ChipAniEnd(bool bActive){
		if (bActive) {
			chipEndCnt = chipEndCnt + 1;

			// Commas light as finished chips accumulate: the fourth, seventh and tenth active
			// reports turn on commas 0, 1 and 2.
			if (chipEndCnt > 3) {
				m_SMoneyCommaArray [0].enabled = true;
			}
			if (chipEndCnt > 6) {
				m_SMoneyCommaArray [1].enabled = true;
			}
			if (chipEndCnt > 9) {
				m_SMoneyCommaArray [2].enabled = true;
			}
		}
	}

}
