using UnityEngine;
using System.Collections;

/// <summary>
/// Poker card widget: a face built from four sub-sprites plus a cover (back). Frame 1..52 selects
/// the face; 0 or out of range shows the cover.
/// </summary>
public class Card : MonoBehaviour {
	public UISprite _sprCard; // 카드 스프라이트
    public UISprite m_Card_S_A;
    public UISprite m_Card_S_Art;
    public UISprite m_Card_S_Mark;
    public UISprite m_Card_S_MarkArt;
	public UISprite _sprCover; // 카드 커버 스프라이트
	private TweenScale _tweenScale = null; // 애니메이션에 필요한 트윈 스케일
	private TweenAlpha _tweenAlpha = null; // 애니메이션에 필요한 트윈 알파
	
	[HideInInspector]
	public BoxCollider _boxCardCol = null; // 카드 박스 커리더
	[HideInInspector]
	public BoxCollider _boxCoverCol = null; // 카드 커버 박스 커리더
	public float _fCardWidth = 0.0f; // 카드 크기
	public float _fCardHeight = 0.0f; // 카드 크기
	
	private int _nTargetFrame = 0; // 게임 시작 타일 애니메이션 프레임
	private bool _bIsSelected = false; // 카드가 선택 여부를 알기 위한 변수
	private bool _bIsLastTurn = false;
	private CARD_STATE _state = CARD_STATE.STATE_DOWN; // 카드 상태 변화를 위한 컬럼값
	
	private int _nChangeTime = 0;
	private float _fTurnTime = 0;
	private int _nCardZDepth = 0;
	private int _nCoverZDepth = 0;
	
	private Vector3 _vPosition = Vector3.zero;
	private Vector3 _vDeckPoition = Vector3.zero;
	private int _nPlayerPos = 0;

    [System.Serializable]
    public class CardIndex
    {
        /// <summary>
        /// Frame ranges map to suits in NewCardFrame: 1-13 club, 14-26 heart, 27-39 diamond, 40-52
        /// spade. The trailing note on the field does not match this order.
        /// </summary>
        public int m_CardFrame = 0;  //0은 없고 1~13 , 14~  26, 27~ 39, 40 ~52 
        public int m_CardNum = -1;   //1~ 13
        public int m_CardBigNum = -1; //1 dia, 2 club, 3 heart, 4 spade
    }
    public CardIndex m_CardIndex = new CardIndex();

    /// <summary>
    /// Win-display x positions. Row 0 is the local player, row 1 seats 1-2, row 2 the other seats.
    /// Columns are indexed by the idx passed to ResultWin, so idx must be 0..3.
    /// </summary>
    private float[,] CardWinPosition = new float[,] {
                                                        {-62, 15      , 92  ,  169},
                                                        {-48  , 15 , 78, 141},
                                                        {  0, 63, 126,  189}
                                                       };

    /// <summary>
    /// Guards OpenCard so only one flip coroutine runs at a time. Each flip coroutine clears it at
    /// its end; stopping one early leaves it set and blocks later flips.
    /// </summary>
    bool anibool = false;
    // Animation Method
    #region

    private float aniTime = 0.05f;
    /// <summary>
    /// The scale x drops to 0.2 while alpha fades, the cover hides at the narrowest point, then the
    /// card pops to 1.1 and settles at 1. Each step lasts aniTime, for 0.15s in total.
    /// </summary>
    IEnumerator MyCardFlipAni()
    {
        MoveToScale(0, 0, 0.2f, 1.1f, aniTime, 0, "");
        MoveToAlpha(0, 1, 0, aniTime, "");
        yield return new WaitForSeconds(aniTime);
        _sprCover.enabled = false;
        MoveToScale(0, 0, 1.1f, 1.1f, aniTime, 0, "");
        yield return new WaitForSeconds(aniTime);
        MoveToScale(0, 0, 1, 1, aniTime, 0, "");
        yield return new WaitForSeconds(aniTime);
        anibool = false;
    }
    IEnumerator OtherCardFlipAni()
    {
        MoveToScale(0, 0, 1.1f, 1.1f, aniTime + 0.05f, 0, "");
        MoveToAlpha(0, 1, 0, aniTime, "");
        yield return new WaitForSeconds(aniTime + 0.05f);       
        MoveToScale(0, 0, 1, 1, aniTime, 0, "");
        yield return new WaitForSeconds(aniTime);
        anibool = false;
    }

    /// <summary>
    /// idx must be 0..3 to stay inside CardWinPosition. Any pos other than 0, 1 or 2 uses row 2.
    /// </summary>
    public void ResultWin(int idx, int pos)
    {
        if (pos == 0)
        {//자기카드
            MoveToScale(0, 0, 1.1f, 1.1f, 0.1f, 0, "");
            MoveToPosition(0, 0, CardWinPosition[0, idx], 12, 0.1f, 0, "");
        }
        else
        {//상대방카드
            int aPos = 0;
            if (pos == 1 || pos == 2)
                aPos = 1;
            else
                aPos = 2;

            MoveToScale(0, 0, 1.08f, 1.08f, 0.1f, 0, "");
            MoveToPosition(0, 0, CardWinPosition[aPos, idx], 13, 0.1f, 0, "");
        }
    }

	#endregion //Animation Method

	#region
	// 카드 이니시 함수
	
	public void GS_CardIndex(Card aCard, Card aCard2)
	{
        // Only references are swapped, so the two cards exchange their CardIndex objects. The new
        // instance made here is discarded at once.
        CardIndex aIndex = new CardIndex();
        aIndex = aCard.m_CardIndex;
        aCard.m_CardIndex = aCard2.m_CardIndex;
        aCard2.m_CardIndex = aIndex;
	}

    public void CardSortFinish(int aCardFrame)
    {
        NewCardFrame(aCardFrame);
    }

    // 카드 Awake 함수
    void Awake()
	{
		// 카드 및 커버 스프라이트의 Depth를 저장한다.
		_nCoverZDepth = _sprCover.depth;
		// This saved depth is what ChangeZDepth(0) restores to.
		_nCardZDepth = _sprCard.depth;
		
		// 카드의 원래 자리를 저장한다.
		_vPosition = gameObject.transform.localPosition;
	}
	
	// 카드 Start 함수
	void Start()
	{
		// 카드 박스 컬리더 설정
		if( _sprCard.GetComponent<BoxCollider>() != null )
		{
			// Colliders are optional. Every later use checks them for null.
			_boxCardCol = _sprCard.GetComponent<BoxCollider>();
		}
		
		// 카드 커버 박스 컬리더 설정
		if( _sprCover.GetComponent<BoxCollider>() != null )
		{
			_boxCoverCol = _sprCover.GetComponent<BoxCollider>();
		}
	}

    #endregion //Init Card
    #region card change animation
	
	// 매개변수로 입력받은 프레임으로 카드 변경 - 카드 변경 시 크기, 위치 초기화 :  RollBack 시 사용
	public void ReSet()
	{
		SetEnableAll(false);
		_sprCover.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
	}

    /// <summary>
    /// nTime is in milliseconds. The phases use 30%, 20% and 20% of it; for example, nTime 1000
    /// gives waits of 0.3s, 0.2s and 0.2s. fDelay is not used.
    /// </summary>
    public void ChangeCard(int nTargetFrame, int nTime, Vector3 DecPos, bool bIsLast,int nPlayerPos,float fDelay)
	{
		// 트윈 애니메이션
		if(_boxCoverCol != null)
		{
			// The cover collider stays off during the animation and is turned back on in
			// ChangeCardAni, so the card cannot be picked while it changes.
			_boxCoverCol.enabled = false;
		}
		
		_nPlayerPos = nPlayerPos;
		_bIsLastTurn = bIsLast; // 마지막 인지 여부에 따라 모양을 다르게 한다.
		_vDeckPoition = DecPos;
		_nTargetFrame = nTargetFrame;
		_nChangeTime = nTime;
		// _fTurnTime is stored but never read in this class.
		_fTurnTime = nTime/1000.0f *0.2f;
		// This is started by name, so the coroutine name must stay ChangeCardAni.
		StartCoroutine("ChangeCardAni");
	}
	// 카드 변경 애니메이션 
	// 카드 변경 시 세로로 한번 돌려 버리고 뒷면에 지우고 숫자카드로 바꾸기
	private IEnumerator ChangeCardAni()
	{
        // Type 2 spins 360 degrees around z.
        MoveToRotation360(2, 360, 0, (_nChangeTime / 1000.0f) * 0.3f, null);
        MoveToAlpha(1.0f, 0.2f, 0.0f, (_nChangeTime / 1000.0f) * 0.4f, null);       
		yield return new WaitForSeconds((_nChangeTime/1000.0f)*0.3f);		//카드 돌아가는 애니메이션 
		_sprCover.enabled = true;
        MoveToPosition(0, 0, _vPosition.x, _vPosition.y, (_nChangeTime / 1000.0f) * 0.2f, 0, null);     
        MoveToAlpha(0.2f, 1.0f, 0.0f, (_nChangeTime / 1000.0f) * 0.2f, null);  
		yield return new WaitForSeconds((_nChangeTime/1000.0f)*0.2f);		// 타겟카드 올라풀때까지 카드 뒤집기 
		_sprCard.spriteName = "ig_card_edge_normal";
		_state = CARD_STATE.STATE_DOWN; // 카드의 상태를 내린 상태로 변경
		_bIsSelected = false; // 선택 되지 않은 상태로 변경
		if(_boxCoverCol != null)
		{
			_boxCoverCol.enabled = true;
		}	
        // The new frame is applied only after the spin and move, so the old face shows while the
        // card turns.
        m_CardIndex.m_CardFrame = _nTargetFrame;
        NewCardFrame(m_CardIndex.m_CardFrame);
        CardSelect.Instance.JokboBGVisible(true);

        yield return new WaitForSeconds((_nChangeTime / 1000.0f) * 0.2f);
		// The cover hides only after the last wait. If the object is disabled earlier, the cover
		// stays shown.
		_sprCover.enabled = false;
	}
	#endregion //Change Card
	#region
	// 카드 오픈 함수- 카드 앞면 오픈
	public void Open(float fTime, float fDelay,bool bIsOtherPlayer = false)
	{
		// The flip has two halves, so each half gets half of fTime.
		if(bIsOtherPlayer)
			StartCoroutine(OtherPlayerOpenHalfFinish((fTime*0.5f), fDelay));
		else
			StartCoroutine(OpenCardFlipAni((fTime*0.5f), fDelay));
	}
	// 카드 오픈 애니메이션
	IEnumerator OpenCardFlipAni(float duration, float delay)
	{
		MoveToScale(0, 0, 0.2f, 1.1f, duration, delay, "");
		yield return new WaitForSeconds(duration+delay);
		_sprCover.enabled = false;
		MoveToScale(0, 0, 1, 1, duration, 0, "");
	}

	IEnumerator OtherPlayerOpenHalfFinish(float duration, float delay)
	{
        // Other players' faces are applied here, just before the flip, so they stay hidden until
        // the open.
        _sprCard.spriteName = "ig_card_edge_normal";
        NewCardFrame(m_CardIndex.m_CardFrame);
		MoveToScale(0, 0, 0.2f, 1.1f, duration, delay, "");
		yield return new WaitForSeconds(duration+delay);
		_sprCover.enabled = false;
		MoveToScale(0, 0, 1, 1, duration, 0, "");
	}


	// 게임 시작 시 카드 오픈 : 랜덤 함수에 의해 프레임에 해당하는 카드를 오픈한다.
	public void OpenCard(int nPlayerPos, float fTime, float fDelay)
	{
		_nPlayerPos = nPlayerPos;
		if(_nPlayerPos == 0)
		{
            // The local card opens only while its cover is still shown, so an already open card is
            // not flipped again.
            if (_sprCover.enabled)
            {
                Open(fTime, fDelay);
            }
		}
		else
		{
			Open(fTime, fDelay,true);
		}
	}
	#endregion //OpenCard
	
	#region
	// 유틸리티 함수
	/// <summary>
	/// 카드의 애니메이션 유무 체크
	/// </summary>
	/// <returns><c>true</c> if this instance is ani stop; otherwise, <c>false</c>.</returns>
	public bool IsAniStop()
	{
		// These fields keep the last tween created even after TweenEnd destroys it. A destroyed
		// Unity object compares equal to null, so this returns true once both tweens are gone.
		if(_tweenScale == null && _tweenAlpha == null)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// 카드 프레임 정보를 얻어온다.
	/// </summary>
	public int GetFrame()
	{
		return m_CardIndex.m_CardFrame;
	}
	/// <summary>
	/// 카드 스프라이트를 얻어온다.
	/// </summary>
	public UISprite GetSprite()
	{
		return _sprCard;
	}
	/// <summary>
	/// 카드 커버 스프라이트를 얻어온다.
	/// </summary>
	public UISprite GetCover()
	{
		return _sprCover;
	}
	/// <summary>
	/// 카드가 존재하는 여부
	/// </summary>
	public bool IsShow()
	{
		return _sprCard.enabled;
	}
	/// <summary>
	/// 카드 선택 유무
	/// </summary>
	public bool IsSelected()
	{
		return _bIsSelected;
	}
	/// <summary>
	/// 카드 정보를 넘겨주는 함수
	/// </summary>
	public stCARDINFO GetCardInfo()
	{
		stCARDINFO kCard = new stCARDINFO();
		// Derived from the frame alone, with 13 cards per kind. For example, frame 27 gives kind 3
		// and number 1. Frame 0 gives kind 1 and number 0, because C# division truncates toward
		// zero.
		kCard.nCARDKIND = (this.m_CardIndex.m_CardFrame - 1) / 13 + 1;
		kCard.nCARDNUM = (this.m_CardIndex.m_CardFrame - 1) % 13 + 1;
		kCard.nJOKBO = 0;
		return kCard;
	}
	
	/// <summary>
	/// 카드 전체 활성화
	/// </summary>
	/// <param name="bIsEnable"></param>
	public void SetEnableAll(bool bIsEnable)
	{ 
		// A near-instant fade to alpha 0. The enabled flags are also cleared below.
		MoveToAlpha(1.0f,0.0f,0.0f,0.01f, null);
		// 값 리셋
		gameObject.transform.localPosition = _vPosition;
		gameObject.transform.localScale = new Vector3(1.0f ,1.0f ,1.0f);
		
		// 박스 컬리더 리셋
		if(_boxCardCol != null)
		{
			_boxCardCol.enabled = false;
		}
		if(_boxCoverCol != null)
		{
			_boxCoverCol.enabled = false;
		}
		
		// 값 리셋
		_sprCard.enabled = false;
        m_Card_S_A.enabled = false;
        m_Card_S_Art.enabled = false;
        m_Card_S_Mark.enabled = false;
        m_Card_S_MarkArt.enabled = false;
		_sprCover.enabled = false;

		_bIsSelected = false;
		_state = CARD_STATE.STATE_DOWN;
		_bIsLastTurn = false;
	}
	
	
	/// <summary>
	/// 카드 활성화 여부
	/// </summary>
	/// <param name="bIsEnable"></param>
	public void SetEnableCard(bool bIsEnable)
	{
		_sprCard.enabled = bIsEnable;
        m_Card_S_A.enabled = bIsEnable;
        m_Card_S_Art.enabled = bIsEnable;
        m_Card_S_Mark.enabled = bIsEnable;
        m_Card_S_MarkArt.enabled = bIsEnable;
        _sprCover.enabled = bIsEnable;
	}
	
	/// <summary>
	/// 카드 프레임 설정
	/// </summary>
	/// <param name="nFrame"></param>
	public void SetFrame(int nFrame, bool bEnable = true)
	{
        m_CardIndex.m_CardFrame = nFrame;

        // With bEnable false, only the frame is stored; the visuals are untouched.
        if (!bEnable)
            return;

        // Alpha resets to 1 in case an earlier fade left the card transparent.
        MoveToAlpha(0.0f,1.0f,0.0f,0.01f,null);
        if(nFrame == 0)
		{
			_sprCard.enabled = false;
            m_Card_S_A.enabled = false;
            m_Card_S_Art.enabled = false;
            m_Card_S_Mark.enabled = false;
            m_Card_S_MarkArt.enabled = false;
            _sprCover.enabled = true;
		}
		else
		{
            _sprCard.enabled = true;
            m_Card_S_A.enabled = true;
            m_Card_S_Art.enabled = true;
            m_Card_S_Mark.enabled = true;
            m_Card_S_MarkArt.enabled = true;
			_sprCover.enabled = false;
            
			NewCardFrame(nFrame);
		}       
	}
	#endregion //Util
	#region
	
	/// <summary>
	/// 카드 프레임 설정 및 카드 오픈
	/// </summary>
	/// <param name="aFrame"></param>
	public void OpenCard(int aFrame,bool bMyCard)
	{   
        m_CardIndex.m_CardFrame = aFrame;
        
        _sprCard.enabled = true;
        m_Card_S_A.enabled = true;
        m_Card_S_Art.enabled = true;
        m_Card_S_Mark.enabled = true;
        m_Card_S_MarkArt.enabled = true;
        NewCardFrame(aFrame);

        if (bMyCard)
        {
            if (!anibool)
            {
                anibool = true;
                // These are started by name, so the coroutine names must match.
                StartCoroutine("MyCardFlipAni");
            }
        }
        else
        {
            if (!anibool)
            {
                anibool = true;
                StartCoroutine("OtherCardFlipAni");
            }
        }
	}
    

    private void NewCardFrame(int aFrame)
    {
        // Every face change resets the scale, so a leftover win or flip scale does not stick.
        if (gameObject.transform.localScale.x != 1.0f || gameObject.transform.localScale.y != 1.0f)
        {
            gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        if (aFrame > 0 && aFrame < 14)
        {
            int aNum = aFrame;
            m_Card_S_Mark.spriteName = "ig_card_t_b_" + aNum;
            m_Card_S_MarkArt.spriteName = "ig_card_s_c";
            CardSpriteNameChange(aNum , "b" , "c");
            m_CardIndex.m_CardNum = aNum;
            m_CardIndex.m_CardBigNum = 2;
        }
        else if (aFrame > 13 && aFrame < 27)
        {
            int aNum = aFrame - 13;
            m_Card_S_Mark.spriteName = "ig_card_t_r_" + aNum;
            m_Card_S_MarkArt.spriteName = "ig_card_s_h";
            CardSpriteNameChange(aNum, "r", "h");
            m_CardIndex.m_CardNum = aNum;
            m_CardIndex.m_CardBigNum = 3; 
        }
        else if (aFrame > 26 && aFrame < 40)
        {
            int aNum = aFrame - 26;
            m_Card_S_Mark.spriteName = "ig_card_t_r_" + aNum;
            m_Card_S_MarkArt.spriteName = "ig_card_s_d";
            CardSpriteNameChange(aNum, "r", "d");
            m_CardIndex.m_CardNum = aNum;
            m_CardIndex.m_CardBigNum = 1; 
        }
        else if (aFrame > 39 && aFrame < 53)
        {
            int aNum = aFrame - 39;
            m_Card_S_Mark.spriteName = "ig_card_t_b_" + aNum;
            m_Card_S_MarkArt.spriteName = "ig_card_s_s";
            CardSpriteNameChange(aNum, "b", "s");
            m_CardIndex.m_CardNum = aNum;
            m_CardIndex.m_CardBigNum = 4; 
        }
        else
        {
            // Frame 0 and values above 52 show the back. The number and suit are left as they
            // were.
            _sprCover.enabled = true;
        }
    }

    private void CardSpriteNameChange(int aCardIdx , string aType1 , string aType2)
    {
        m_Card_S_Art.enabled = false;
        m_Card_S_A.enabled = false;
        // 11, 12 and 13 use jack, queen and king art. All other numbers use the suit art sprite.
        // The two sprites are cleared first so only one of them shows.
        if (aCardIdx == 11)
        {
            m_Card_S_Art.enabled = true;
            m_Card_S_Art.spriteName = "ig_card_b_" + aType1 + "_j";
        }
        else if (aCardIdx == 12)
        {
            m_Card_S_Art.enabled = true;
            m_Card_S_Art.spriteName = "ig_card_b_" + aType1 + "_q";
        }
        else if (aCardIdx == 13)
        {
            m_Card_S_Art.enabled = true;
            m_Card_S_Art.spriteName = "ig_card_b_" + aType1 + "_k";
        }
        else
        {
            m_Card_S_A.enabled = true;
            m_Card_S_A.spriteName = "ig_card_b_" + aType2;
        }
    }
	#endregion //BASE
	#region

	/// <summary>
	/// 카드의 선택 유무 체크후 카드의 상태와 위치 변경
	/// </summary>
	public void SwtichState()
	{
		// 현재 카드의 구조을 체크하여 카드의 상태를 판별하고 상태 변환 처리
		if(_state == CARD_STATE.STATE_DOWN)
		{
			_state = CARD_STATE.STATE_UP;
		}
		else if(_state == CARD_STATE.STATE_UP)
		{
			_state = CARD_STATE.STATE_DOWN;
		}
		
		// 카드의 상태에 따른 처리
		if(_state == CARD_STATE.STATE_DOWN)
		{
		   _bIsSelected = false; // 카드 선택 값을 false로 변경
		   gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 0.0f, 0.0f); // 카드 아래로 이동하기
		   _sprCard.spriteName = "ig_card_edge_normal"; // 타원형으로 원래 이미지로 변경
		}
		else
		{
		   _bIsSelected = true; // 카드 선택 값을 true로 변경
		   gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 20.0f, 0.0f); // 카드를 위로 이동하기
		   _sprCard.spriteName = "ig_card_edge_change"; // 타원형으로 노란색 이미지로 변경
		}
	}
	
	public void ReSetState()
	{
		// 카드 아래로 이동하기
		_state = CARD_STATE.STATE_DOWN;
		_bIsSelected = false;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 0.0f, 0.0f);
		_sprCard.spriteName = "ig_card_edge_normal";
	}
	
	/// <summary>
	/// Only the state flags are cleared. Position and sprite stay, unlike ReSetState.
	/// </summary>
	public void SelResetState()
	{
		// 카드 아래로 이동하기
		_state = CARD_STATE.STATE_DOWN;
		_bIsSelected = false;
	}
	
	/// <summary>
	/// 카드 선택시 레벨에 따른 처리
	/// </summary>
	/// <param name="nLevel"></param>
	public void SetLevel(int nLevel)
	{
		// Levels outside 0..4 leave the color unchanged.
		if(nLevel == 0)
		{
			CardColorChange(new Color(1.0f,1.0f,1.0f,1.0f));
		}
		else if(nLevel == 1)
		{
			CardColorChange(new Color(0.7f,0.7f,0.7f,1.0f));
		}
		else if(nLevel == 2)
		{
			CardColorChange(new Color(0.5f,0.5f,0.5f,1.0f));
		}
		else if(nLevel == 3)
		{
			CardColorChange(new Color(0.7f,0.7f,1.0f,1.0f));
		}
		else if(nLevel == 4)
		{
			CardColorChange(new Color(0.5f,1.0f,0.5f,1.0f));
		}
	}

	private void CardColorChange(Color aColor)
	{
		_sprCard.color = aColor;
        m_Card_S_A.color = aColor;
        m_Card_S_Art.color = aColor;
        m_Card_S_Mark.color = aColor;
        m_Card_S_MarkArt.color = aColor;
		_sprCover.color = aColor;
	}

	/// <summary>
	/// 카드 컬리더 활성화 유무
	/// </summary>
	/// <param name="bIsEnable"></param>
	public void EnableCardCollider(bool bIsEnable)
	{
		if(_boxCardCol != null)
		{
			_boxCardCol.enabled = bIsEnable;
		}
	}
	
	/// <summary>
	/// 커버 컬리더 활성화 유무
	/// </summary>
	/// <param name="bIsEnable"></param>
	public void EnableCoverCollider(bool bIsEnable)
	{
		if(_boxCoverCol != null)
		{
			_boxCoverCol.enabled = bIsEnable;
		}
	}
	
	/// <summary>
	/// depth 변경
	/// </summary>
	/// <param name="addZ"></param>
	public void ChangeZDepth(int addZ)
	{
		// Nonzero values add to the depth cumulatively. Zero restores the depth from Awake. Only
		// the face sprite changes; the cover depth is not touched.
		if(addZ != 0)
		{
			_sprCard.depth += addZ;
		}
		else
		{
			_sprCard.depth = _nCardZDepth;
		}
	}
	/// <summary>
	/// 커버 활성화 유무
	/// </summary>
	/// <param name="bIsEnable"></param>
	public void SetEnableCover(bool bIsEnable)
	{
		_sprCover.enabled = bIsEnable;
	}
	/// <summary>
	/// 커버가 존재하는 여부
	/// </summary>
	public bool IsCoverShow()
	{
		return _sprCover.enabled;
	}
	#endregion
	
	#region
	/// <summary>
	/// 카드 G "MOVE TO"함수
	/// TweenScale
	/// </summary>
	public void MoveToScale(float startx, float starty, float endx, float endy, float duration, float delay, string strEnd)
	{
		// A new tween component is added on every call. TweenEnd destroys each one when it
		// finishes; without that, the components would pile up on the object.
		_tweenScale = gameObject.AddComponent<TweenScale>();
		// A start of (0,0) means the current value is used, so an explicit zero start cannot be
		// requested.
		if(startx == 0 && starty == 0)
		{
			startx = gameObject.transform.localScale.x;
			starty = gameObject.transform.localScale.y;
		}
		// A zero duration becomes 0.01s.
		if(duration == 0)
		{
			duration = 0.01f;
		}
		_tweenScale.from = new Vector3(startx, starty, 1);
		_tweenScale.to = new Vector3(endx, endy, 1);
		_tweenScale.delay = delay;
		_tweenScale.duration = duration;
		_tweenScale.eventReceiver = gameObject;
		
		
		if(strEnd != string.Empty && strEnd != null)
		{
			_tweenScale.callWhenFinished = strEnd;
		}
		else
		{
			_tweenScale.callWhenFinished = "TweenEnd";
		}
		_tweenScale.enabled = true;
	}
	/// <summary>
	/// TweenAlpha
	/// </summary>
	public void MoveToAlpha(float start, float end, float delay, float duration, string strEnd)
	{
		_tweenAlpha = gameObject.AddComponent<TweenAlpha>();
		if(duration == 0)
		{
			duration = 0.01f;
		}
		_tweenAlpha.from = start;
		_tweenAlpha.to = end;
		_tweenAlpha.delay = delay;
		_tweenAlpha.duration = duration;
		_tweenAlpha.eventReceiver = gameObject;
		
		if(strEnd != string.Empty && strEnd != null)
		{
			_tweenAlpha.callWhenFinished = strEnd;
		}
		else
		{
			_tweenAlpha.callWhenFinished = "TweenEnd";
		}
		_tweenAlpha.enabled = true;
	}
	/// <summary>
	/// TweenRotation360
	/// </summary>
	public void MoveToRotation360(int type, float angel, float delay, float duration, string strEnd)
	{
		TweenRotation360 tween = null;
		
		tween = gameObject.AddComponent<TweenRotation360>();
		tween.from = new Vector3(0.0f, 0.0f, 0.0f);
		if(duration == 0)
		{
			duration = 0.01f;
		}
		
		// Type 0 rotates around x, 1 around y, and any other value around z.
		if(type == 0)
			tween.to = new Vector3(angel, 0.0f, 0.0f);
		else if(type == 1)
			tween.to = new Vector3(0.0f, angel, 0.0f);
		else
			tween.to = new Vector3(0.0f, 0.0f, angel);
		
		tween.delay = delay;
		tween.duration = duration;
		tween.eventReceiver = gameObject;
		
		
		if(strEnd != string.Empty && strEnd != null)
		{
			tween.callWhenFinished = strEnd;
		}
		else
		{
			tween.callWhenFinished = "TweenEnd";
		}
		tween.enabled = true;
	}
	
	/// <summary>
	/// TweenPosition
	/// </summary>
	public void MoveToPosition(float startx, float starty, float endx, float endy, float duration, float delay, string strEnd)
	{
		TweenPosition tween = null;
		
		tween = gameObject.AddComponent<TweenPosition>();
		if(startx == 0 && starty == 0)
		{
			startx = gameObject.transform.localPosition.x;
			starty = gameObject.transform.localPosition.y;
		}
		if(duration == 0)
		{
			duration = 0.01f;
		}
		tween.from = new Vector3(startx, starty, 0);
		tween.to = new Vector3(endx, endy, 0);
		tween.delay = delay;
		tween.duration = duration;
		tween.eventReceiver = gameObject;
		
		if(strEnd != string.Empty && strEnd != null)
		{
			tween.callWhenFinished = strEnd;
		}
		else
		{
			tween.callWhenFinished = "TweenEnd";
		}
		tween.enabled = true;
	}
	
	/// <summary>
	/// TWEEN의 종료 처리
	/// 종료 시 메시지 수신, 종료시 파괴 : 중복되면 이벤트 중복 발생으로 파괴한 후 애니메이션을 종료함
	/// </summary>
	public void TweenEnd(UITweener tweenpos)
	{
		// This is the default finish callback for every tween made by the MoveTo methods. It
		// removes only the tween that finished.
		Destroy(tweenpos);
	}
	#endregion
	
	public enum CARD_STATE
	{
		STATE_DOWN, //카드가 아래 상태
		STATE_UP // 카드가 위 상태
	}
	
	
}
