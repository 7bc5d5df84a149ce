/*
 * Coordinates five seat pockets of card views plus a separate selection pocket, PPocketSelect,
 * that mirrors the local player's seat. Most setters check a seat index of 0 to 4 and forward to
 * that seat's CardPocket. When the seat matches GameMain's lookup of the local player's ID, they
 * repeat the call on PPocketSelect. Dealing reveals the stDIVIDCARD entries gathered by
 * SetCardInfo one card at a time in a coroutine. Candidate cards stored by SetSelectCardList are
 * applied after sorting through delayed Invoke calls, which then close the CardSelect panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardPMgr : MonoBehaviour {
	public static CardPMgr Instance;

	/// <summary>
	/// Filled by SetCardInfo and read by DealCardStart; Reset does not clear it.
	/// </summary>
	public List<stDIVIDCARD> UserCardInfo	= new List<stDIVIDCARD>();
	/// <summary>
	/// Indexed by seat; Awake assumes at least five entries and gives each one its seat number.
	/// </summary>
	public CardPocket[] PPocket;
	public CardPocket PPocketSelect;

	private List<stCardDealKeep> dealKeep;
	
	/// <summary>
	/// SetSelectCardList stores the caller's list itself, so the Clear in SetMyCardSelect or Reset
	/// also empties the caller's list.
	/// </summary>
	private List<stCARDINFO> lCandidateCard = new List<stCARDINFO>();

	void Awake() {
		Instance	= this;	
		dealKeep	= new List<stCardDealKeep>();
		for(int i=0; i<5; i++){
			PPocket[i].SetPlayerPos(i);
		}
	}

	void Start(){
		Reset();
	}
	
	public void Reset() {
		for(int i=0;i<5;i++){
			ResetPocket(i);
		}
		lCandidateCard.Clear();
	}

	public void SetSelectCardList(List<stCARDINFO> Cards) {
		lCandidateCard	= Cards;
	}

	public List<stCARDINFO> GetSelectCards() {
		return lCandidateCard;
	}
	
	public void ResetPocket(int player) {
		if(player<0||player>4){
			return;
		}

		PPocket[player].Reset();
		if(player == GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID)){
			PPocketSelect.Reset();
		}
	}

	public void TurnReset(){
		for(int i=0;i<5;i++){
			ResetPocket(i);
		}
	}

	public void EnableCardFrame(int player, int pos, int frame) {
		if (player < 0 || player > 4) {
			return;
		}

		PPocket[player].SetCardFrame(pos, frame);
		if(player == GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID)){
			PPocketSelect.SetCardFrame(pos, frame);
		}
	}

	public void SetCardLevel(int player, int pos, int level) {
		if (player < 0 || player > 4) {
			return;
		}
		
		PPocket[player].SetCardLevel(pos, level);
		if(player == GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID)){
			PPocketSelect.SetCardLevel(pos, level);
		}
	}

	/// <summary>
	/// Sets all four cards of a seat to one level and to frame 53, the same frame
	/// SetBackFaceOnTable uses; unlike EnableCardFrame, it never touches PPocketSelect.
	/// </summary>
	public void SetDieCardLevel(int player, int level) {
		if (player < 0 || player > 4) {
			return;
		}
		
		for (int i = 0; i < 4; i++) {
			PPocket[player].SetCardLevel(i, level);
			PPocket[player].SetCardFrame(i, 53);
		}
	}

	public void SetDirectShowFrame(int player, int pos, int frame) {
		if (player < 0 || player > 4) {
			return;
		}
		
		PPocket[player].SetCardFrame(pos, frame);	
	}

	public void SetDieCardLevelNoFlip(int player, int level) {
		if (player < 0 || player > 4) {
			return;
		}
		
		for (int i = 0; i < 4; i++) {
			PPocket[player].SetCardLevel(i, level);
		}
	}

	public void SetBackFaceOnTable(int player) {
		if (player < 0 || player > 4) {
			return;
		}
		
		for (int i = 0; i < 4; i++) {
			PPocket[player].SetCardFrame(i, 53);
		}
	}

	public void ResetCardLevel(int player) {
		if (player < 0 || player > 4) {
			return;
		}
		
		for (int i = 0; i < 4; i++) {
			PPocket[player].SetCardLevel(i,0);
		}
	}

	/// <summary>
	/// A seat or position out of range returns 0, the same value a real frame 0 would give.
	/// </summary>
	public int GetCardFrame(int player, int pos) {
		if (player < 0 || player > 4) {
			return 0;
		}
		if (pos < 0 || pos > 3) {
			return 0;
		}
		return PPocket[player].GetCardFrame(pos);
	}

	public void SetCardInfo(stDIVIDCARD pSt){
		UserCardInfo.Add(pSt);
	}

	/// <summary>
	/// Deals round-robin: loopCnt is four steps per entry, userCount cycles through the entries,
	/// and dealCnt, the card slot, advances after each full pass. With three entries that is twelve
	/// steps, 0.02 seconds apart: slot 0 for entries 0, 1 and 2, then slot 1, and so on. An entry
	/// whose ID has no seat (-1) still uses up its step. Each entry's card list is indexed up to 3.
	/// </summary>
	public IEnumerator DealCardStart() {
		int loopCnt		= UserCardInfo.Count * 4;
		int userCount	= 0;
		int dealCnt		= 0;
		while (loopCnt > 0) {
			int entry = UserCardInfo[userCount].lUSERCARDINFO.Count;
			int playerPos = GameMain.Instance.GetPlayerNFromID(UserCardInfo[userCount].stUSER.szID);
			if (playerPos != -1) {
				stCARDINFO pCard = UserCardInfo[userCount].lUSERCARDINFO[dealCnt];
				// Index is (kind - 1) * 13 + num, so kind 2 and num 5 give 18. A result of 729 is
				// remapped to 53, the upper bound SetCardOpenFrame accepts.
				int cardIndex = (pCard.nCARDKIND - 1) * 13 + pCard.nCARDNUM;
				if (cardIndex == 729)
					cardIndex = 53;

				if(playerPos == GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID)){
					// Only the local player's cards open with true and are copied into the
					// selection pocket.
					PPocket[playerPos].SetCardOpenFrame(dealCnt, cardIndex, true);
					PPocketSelect.SetCardFrame(dealCnt, cardIndex);
				}
				else{
					PPocket[playerPos].SetCardOpenFrame(dealCnt, cardIndex, false);
				}
			}
			userCount++;
			if (userCount >= UserCardInfo.Count) {
				userCount = 0;
				dealCnt++;
			}
			loopCnt--;
			yield return new WaitForSeconds(0.02f);
		}
		yield return null;
	}

	public void AddDeal(int[] cardFrame, float delay, int nTime, bool bIsDivide) {
		stCardDealKeep st	= new stCardDealKeep();
		st.cFrame			= new int[4];
		st.cFrame			= cardFrame;
		st.dealy			= delay;
		st.nTime			= nTime;
		st.bIsDivide		= bIsDivide;
		dealKeep.Add(st);
	}

	public int[] GetPocketCards(int player) {
		if (player < 0 || player > 4) {
			return null;
		}
		return PPocket[player].GetAllCardFrame();
	}

	public void SetChangeTurn(int nPos, bool bIsStart) {
		PPocket[nPos].SetChangeTurn(bIsStart);
		if(nPos == GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID)){
			PPocketSelect.SetChangeTurn(bIsStart);
		}
	}

	public void ChangeCard(int nPos, List<stCARDINFO> fromInfo, List<stCARDINFO> toInfo, int nTime, bool bIsLast) {
		PPocket[nPos].ChangeCard(fromInfo, toInfo, nTime, bIsLast);
		if(nPos == GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID)){
			PPocketSelect.ChangeCard(fromInfo, toInfo, nTime, bIsLast);
		}
	}

	public List<stCARDINFO> GetChangeCards(int nPos) {
		return PPocket[nPos].GetChangeCards();
	}

	public List<stCARDINFO> GetChangeCards() {
		return PPocketSelect.GetChangeCards();
	}

	public void OpenCard(int nPos, float fTime) {
		PPocket[nPos].OpenCard(fTime);	
		if(nPos == GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID)){
			PPocketSelect.OpenCard(fTime);
		}
	}

	/// <summary>
	/// For the local seat, the CardSelect label and JokboLevel slot 0 update at once. Other seats
	/// only store the value here; CardPocket pushes it to JokboLevel later.
	/// </summary>
	public void SetJokbo(int nPos, JOKBO jokbo, string strJokbo) {
		PPocket[nPos].setJokbo(jokbo, strJokbo);
		if(GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID) == nPos){
			CardSelect.Instance.SetJokboBGChange(strJokbo, jokbo);
			JokboLevel.Instance.MySetJokboLevel(0, strJokbo);
			JokboLevel.Instance.SetJokboBGChange(0, jokbo);
			PPocketSelect.setJokbo(jokbo, strJokbo);
		}
	}

	public void SetFrame(int nPlayerPos, int nCardPos, int nFrame) {
		PPocket[nPlayerPos].SetFrame(nCardPos, nFrame);
		if(nPlayerPos == GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID)){
			PPocketSelect.SetFrame(nCardPos, nFrame);
		}
	}

	public JOKBO GetJokbo(int nPos) {
		return PPocket[nPos].GetJokbo();
	}

	public string GetJokboString(int nPos) {
		return PPocket[nPos].GetJokboString();
	}

	/// <summary>
	/// Only the local seat's pocket is sorted, with layout type 0, and the selection pocket with
	/// type 1. During steps 0 to 18, candidates are applied one second later, after
	/// CardSortFinish's 0.2-second wait. Invoke finds the method by its name string.
	/// </summary>
	public void StartCardSort(){
		for(int i=0,j=PPocket.Length;i<j;i++){
		    if(i == GameMain.Instance.GetPlayerNFromID(gPTBuffer.stMyInfo.szID)){
				PPocket[i].CardSort(0);
				PPocketSelect.CardSort(1);
		    }
		}

		if(GameMain.Instance.GetStep()>=0 && GameMain.Instance.GetStep()<=18){
			Invoke("SetMyCardSelect",1);
		}
	}
	
	/// <summary>
	/// Toggles each candidate on PPocket[0] through SetCardClick, which also toggles the matching
	/// CardSelect card. It then clears the list and closes the panel half a second later.
	/// </summary>
	public void SetMyCardSelect(){

		if(lCandidateCard == null)
			return;

		for(int i=0;i<lCandidateCard.Count;i++){
			PPocket[0].SetCardClick(lCandidateCard[i]);
		}
		lCandidateCard.Clear();
		Invoke("CloseCardSelect",0.5f);
	}

	void CloseCardSelect(){
		CardSelect.Instance.CloseCardSelect();
	}

	public void ResultWinCard(int player) {
		PPocket[player].ResultWinCard();
	}
}
