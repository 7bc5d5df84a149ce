/*
 * Drives the four card views of one seat: faces, levels, selection, exchange and reveal
 * animations, sorting, and reporting the seat's hand ranking to JokboLevel. Update polls two
 * flags. _bIsTurnCardDone, set by OpenCard and ChangeCard, holds the ranking back until every
 * card's animation stops. _bPressCard, set by OnCorver, lets the player drag a card's cover down
 * to uncover it. setJokbo only stores a ranking unless asked to publish, which those two paths do.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardPocket : MonoBehaviour {
	public int cardWidth;
	public int cardHeight;
	public Card[] _card;

	/// <summary>
	/// setJokbo copies CurrentJokbo here before overwriting it.
	/// </summary>
	public JOKBO LastJokbo;
	public JOKBO CurrentJokbo;
	public string _strJokbo			= string.Empty;
	public Vector3 vDeckPosition;

	const int MAX_CARD		= 4;
	
	/// <summary>
	/// Set when a reveal or exchange starts; cleared once Update has published the ranking.
	/// </summary>
	bool _bIsTurnCardDone	= false;
	Card _clickCard;
	/// <summary>
	/// Mouse y at the moment the cover was pressed; the drag distance is measured from it.
	/// </summary>
	float _fPressPosition;
	bool _bPressCard;
	

	int playerPos;


	void Start () {

	}
	
	void Update () {
		if(_bIsTurnCardDone){
			bool bIsDone	= true;
			for(int i=0;i<MAX_CARD;i++){
				if(!_card[i].IsAniStop()){
					bIsDone	= false;
				}
			}
			
			if(bIsDone){
				_bIsTurnCardDone	= false;
				setJokbo(CurrentJokbo, _strJokbo, true);
			}
		}
		
		if(_bPressCard){
			UISprite spr		= _clickCard.GetCover();
			// Only downward movement counts. A press at y 400 with the mouse at 360 gives 40 and
			// moves the cover to -40; an upward drag clamps to 0.
			float fPosition	= _fPressPosition - Input.mousePosition.y;
			if(fPosition < 0){
				fPosition	= 0;
			}
			spr.transform.localPosition	= new Vector3(spr.transform.localPosition.x, -fPosition, 0);
			
			// From 30 units down, the card counts as uncovered: the cover and its collider turn
			// off. The ranking is published once no cover is left.
			if(_clickCard.GetCover().transform.localPosition.y <= -30){
				_bPressCard	= false;
				_clickCard.SetEnableCover(false);
				_clickCard.EnableCoverCollider(false);
				
				if(ckeckOpenDone()){
					setJokbo(CurrentJokbo, _strJokbo, true);
				}
			}
			
			// Releasing the button before the threshold snaps the cover back to its origin.
			if ( Input.GetMouseButtonUp(0) ) {
				_bPressCard	= false;
				_clickCard.GetCover().transform.localPosition	= new Vector3(0, 0, 0);
			}
		}
	}



	public void Reset() {
		for (int i = 0; i < MAX_CARD; i++) {
			_card[i].ReSet();
			SetCardLevel(i, 0);
		}

		LastJokbo		= JOKBO._EMPTY;
		CurrentJokbo	= JOKBO._EMPTY;
		_bIsTurnCardDone	= false;
	}

	/// <summary>
	/// Positions outside 0 to 3 and frames outside 0 to 53 are ignored without notice.
	/// </summary>
	public void SetCardOpenFrame(int pos, int frame, bool bMyCard) {
		if (pos < 0 || pos > 3) {
			return;
		}
		if (frame < 0 || frame > 53) {
			return;
		}

		_card[pos].OpenCard(frame, bMyCard);
	}

	public void SetCardFrame(int pos, int frame) {
		if (pos < 0 || pos > 3) {
			return;
		}
		if (frame < 0 || frame > 53) {
			return;
		}
		
		_card[pos].SetFrame(frame, true);
	}

	/// <summary>
	/// Has no range checks and passes false to Card.SetFrame; a position outside the array throws.
	/// </summary>
	public void SetFrame(int pos, int frame) {
		_card[pos].SetFrame(frame, false);
	}

	public int GetCardFrame(int pos) {
		if (pos < 0 || pos > 3) {
			return 0;
		}
		return _card[pos].GetFrame();
	}

	public int[] GetAllCardFrame() {
		int[] frame		= new int[MAX_CARD];
		for (int i = 0; i < MAX_CARD; i++) {
			frame[i]	= _card[i].GetFrame();
		}
		return frame;
	}

	public void EnableCard(int pos, bool onOff) {
		if (pos < 0 || pos > 3) {
			return;
		}
		
		_card[pos].SetEnableCard(onOff);
	}
	public void EnableCover(int pos, bool onOff) {
		if (pos < 0 || pos > 3) {
			return;
		}
		
		_card[pos].SetEnableCover(onOff);
	}

	public void SetPlayerPos(int pos) {
		playerPos	= pos;
	}

	/// <summary>
	/// CardPMgr calls this with the default false, so the value is only stored until Update
	/// republishes it with true.
	/// </summary>
	public void setJokbo(JOKBO jokbo, string strJokbo, bool bIsEnable = false) {
		LastJokbo		= CurrentJokbo;
		CurrentJokbo	= jokbo;
		_strJokbo		= strJokbo;
		if(bIsEnable){
			JokboLevel.Instance.SetJokboLevel(playerPos, _strJokbo);
			JokboLevel.Instance.SetJokboBGChange(playerPos, jokbo);
		}
	}

	public void SetCardLevel(int pos, int level) {
		if (pos < 0 || pos > 3) {
			return;
		}
		if (level < 0 || level > 4) {
			return;
		}
		_card[pos].SetLevel(level);
	}

	public void SetChangeTurn(bool bIsEnable) {
		for (int i = 0; i < MAX_CARD; i++) {
			_card[i].EnableCardCollider(bIsEnable);
		}

		CardReSetState();
	}

	/// <summary>
	/// Only seat 0 arms the publish-after-animation step, and not on the last exchange. Each
	/// fromInfo card is found by its current frame and changed to the toInfo card at the same
	/// index, 0.2 seconds apart. A card not found is skipped.
	/// </summary>
	public void ChangeCard(List<stCARDINFO> fromInfo, List<stCARDINFO> toInfo, int nTime, bool bIsLast) {
		if(playerPos == 0 && !bIsLast){
			_bIsTurnCardDone	= true;
		}

		for (int i = 0; i < fromInfo.Count; i++) {
			int from = (fromInfo[i].nCARDKIND - 1) * 13 + fromInfo[i].nCARDNUM;
			int to = (toInfo[i].nCARDKIND - 1) * 13 + toInfo[i].nCARDNUM;
			Card cd = FindCard(from);
			if (cd != null) {
				cd.ChangeCard(to, nTime, vDeckPosition, bIsLast, playerPos, i*0.2f);
			}
		}
	}

	/// <summary>
	/// Returns the first card showing the given frame, or null.
	/// </summary>
	public Card FindCard(int nIdx) {
		for (int i = 0; i < 4; i++) {
			if (_card[i].GetFrame() == nIdx) {
				return _card[i];
			}
		}
		return null;
	}

	public int FindCardPOS(int nIdx) {
		for (int i = 0; i < 4; i++) {
			if (_card[i].GetFrame() == nIdx) {
				return i;
			}
		}
		return -1;
	}


	public GameObject GetCardObject(int pos) {
		if (pos < 0 || pos > 3)
			return null;

		return _card[pos].gameObject;
	}

	public UISprite GetUISpr(int pos) {
		if (pos < 0 || pos > 3)
			return null;

		return _card[pos].GetSprite();
	}

	public GameObject GetCoverCardObject(int pos) {
		if (pos < 0 || pos > 3)
			return null;

		return _card[pos]._sprCover.gameObject;
	}

	public UISprite GetUICoverSpr(int pos) {
		if (pos < 0 || pos > 3)
			return null;

		return _card[pos].GetCover();
	}

	public List<stCARDINFO> GetChangeCards() {
		List<stCARDINFO> lst	= new List<stCARDINFO>();
		
		for (int i = 0; i < 4; i++) {
			if (_card[i].IsSelected()) {
				lst.Add(_card[i].GetCardInfo());
			}
		}
		return lst;
	}

	public bool isShowing(int pos) {
		if (pos < 0 || pos > 3) {
			return false;
		}

		return _card[pos].IsShow();
	}

	public void ChangeZDepth(int pos, int addZ) {
		if (pos < 0 || pos > 3) {
			return ;
		}
		_card[pos].ChangeZDepth(addZ);
	}

	/// <summary>
	/// True when no card other than nPos still shows its cover, so uncovering nPos would open the
	/// whole hand.
	/// </summary>
	public bool IsLastCard(int nPos) {
		bool bResult;
		bResult		= true;
		for (int i = 0; i < 4; i++) {
			if (_card[i].IsCoverShow() && i != nPos) {
				bResult = false;
			}
		}
		return bResult;
	}

	public void CardReSetState() {
		for(int i=0;i<4;i++){
			_card[i].ReSetState();
		}
	}

	public JOKBO GetJokbo() {
		return CurrentJokbo;
	}

	public string GetJokboString() {
		return _strJokbo;
	}

	/// <summary>
	/// Staggers the four reveals by 0.1 seconds and arms the ranking publish for when all of them
	/// have stopped.
	/// </summary>
	public void OpenCard(float fTime) {
		_bIsTurnCardDone	= true;
		for (int i = 0; i < 4; i++) {
			_card[i].OpenCard(playerPos, fTime, i*0.1f);
		}
	}

	public bool ckeckOpenDone() {
		bool done	= true;
		for (int i = 0; i < 4; i++) {
			if (_card[i].IsCoverShow()) {
				done	= false;
			}
		}
		return done;
	}

	/// <summary>
	/// After the toggle, the change menu gets the number of selected cards, but only while change
	/// mode is on.
	/// </summary>
	public void OnCardClick(GameObject obj) {
		for(int i=0;i<4;i++){
			if(_card[i].GetSprite().gameObject == obj){
				SetCardSelect(i);
			}
		}
		
		if(ButtonMgr.Instance._ChangeButton.m_IsChange){
			ButtonMgr.Instance.SetEnableChangeMenu(GetChangeCards().Count);
		}
	}
	
	public void SetCardClick(stCARDINFO pCard){
		int nFrame				= (pCard.nCARDKIND - 1) * 13 + pCard.nCARDNUM;
		for(int i=0;i<4;i++){
			if(_card[i].GetFrame() == nFrame){
				SetCardSelect(i);
			}
		}
		
		if(ButtonMgr.Instance._ChangeButton.m_IsChange){
			ButtonMgr.Instance.SetEnableChangeMenu(GetChangeCards().Count);
		}
	}

	/// <summary>
	/// Toggles the pocket card and the CardSelect card at the same index together. While the select
	/// window is open, the toggle goes to seat 0's card instead of this pocket's.
	/// </summary>
	void SetCardSelect(int idx){
		if(!CardSelect.Instance.CardSelEnableWindows){
			_card[idx].SwtichState();
			CardSelect.Instance.m_Card[idx].SwtichState();
		}
		else{
			CardSelect.Instance.m_Card[idx].SwtichState();
			CardPMgr.Instance.PPocket[0]._card[idx].SwtichState();
		}
	}
	
	/// <summary>
	/// Starts the cover drag that Update tracks, measured from the current mouse height.
	/// </summary>
	public void OnCorver(GameObject obj) {
		for(int i=0;i<4;i++){
			if(_card[i].GetCover().gameObject == obj){
				_clickCard			= _card[i];
			}
		}
		if (_clickCard != null) {
			_fPressPosition		= Input.mousePosition.y;
			_bPressCard			= true;
		}
	}

	/// <summary>
	/// Covers all cards and tweens them to the origin, then orders them by m_CardNum. For slot i,
	/// nSource tracks the lowest number seen so far, and GS_CardIndex is called for each later card
	/// holding a lower number.
	/// </summary>
	public void CardSort(int aType){
		for(int i=0;i<MAX_CARD;i++){
		    _card[i].SetEnableCover(true);
			TweenPosition.Begin(_card[i].gameObject, 0.1f, new Vector2(0,0));
		}

		for(int i=0;i<MAX_CARD;i++){
		    int nSource			= _card[i].m_CardIndex.m_CardNum;
		    for(int j=i;j<MAX_CARD;j++){
		        if(i == j){
		            continue;
		        }
		        int nTemp			= _card[j].m_CardIndex.m_CardNum;
		        if(nSource > nTemp){
		            _card[i].GS_CardIndex(_card[i], _card[j]);
		            nSource			= nTemp;
		        }
		    }
		}
		StartCoroutine(CardSortFinish(aType));
	}

	/// <summary>
	/// aType picks the spacing: 60 units for type 0, 135 for type 1 and 47 for any other value.
	/// Type 1 also plays the CardSelect effect when GameMain's ranking is MANHE or above. Each
	/// card's cover comes off once it is placed.
	/// </summary>
	private IEnumerator CardSortFinish(int aType){
		yield return new WaitForSeconds(0.2f);
		
		for(int i=0;i<MAX_CARD;i++){
			_card[i].CardSortFinish(_card[i].m_CardIndex.m_CardFrame);
			if(aType == 0){
				TweenPosition.Begin(_card[i].gameObject, 0.1f, new Vector2((60*i),0));
			}
			else if(aType == 1){
				TweenPosition.Begin(_card[i].gameObject, 0.1f, new Vector2((135*i),0));
				if ( GameMain.Instance.GetJOKBO() >= JOKBO.MANHE ) {
					Invoke("MadeEffect",0.1f);
				}
			}
			else{
				TweenPosition.Begin(_card[i].gameObject, 0.1f, new Vector2((47*i),0));
			}
			_card[i].SetEnableCover(false);
		}
	}

	private void MadeEffect(){
		CardSelect.Instance.MadeAniPlay();
	}

	public void ResultWinCard() {
		for (int i = 0; i < MAX_CARD; i++) {
			_card[i].ResultWin(i, playerPos);
		}
	}

	/// <summary>
	/// Hides the first iChangeCount cards at once, raises them 17 units and fades their covers over
	/// 0.5 seconds. PlayerCardSortFinish restores them after that wait. iChangeCount must not
	/// exceed the number of cards in _card.
	/// </summary>
	public void PlayerCardSort(int aType,int iChangeCount){
		
		for(int i=0;i<iChangeCount;i++){
			TweenPosition.Begin(_card[i].gameObject, 0.1f, new Vector2((47 * i), 17));
			TweenAlpha.Begin(_card[i]._sprCard.gameObject, 0f, 0);
			TweenAlpha.Begin(_card[i].m_Card_S_A.gameObject, 0f, 0);
			TweenAlpha.Begin(_card[i].m_Card_S_Art.gameObject, 0f, 0);
			TweenAlpha.Begin(_card[i].m_Card_S_Mark.gameObject, 0f, 0);
			TweenAlpha.Begin(_card[i].m_Card_S_MarkArt.gameObject, 0f, 0);
			TweenAlpha.Begin(_card[i]._sprCover.gameObject, 0.5f, 0);
		}

		StartCoroutine(PlayerCardSortFinish(aType,iChangeCount));
	}

	private IEnumerator PlayerCardSortFinish(int aType,int iChangeCount){
		yield return new WaitForSeconds(0.5f);

		for(int i=0;i<iChangeCount;i++){
			TweenPosition.Begin(_card[i].gameObject, 0.1f, new Vector2((47*i),0));
			TweenAlpha.Begin(_card[i]._sprCover.gameObject, 0.5f, 1);
			TweenAlpha.Begin(_card[i]._sprCard.gameObject, 1f, 1);
			TweenAlpha.Begin(_card[i].m_Card_S_A.gameObject, 1f, 1);
			TweenAlpha.Begin(_card[i].m_Card_S_Art.gameObject, 1f, 1);
			TweenAlpha.Begin(_card[i].m_Card_S_Mark.gameObject, 1f, 1);
			TweenAlpha.Begin(_card[i].m_Card_S_MarkArt.gameObject, 1f, 1);
		}
	}
}
