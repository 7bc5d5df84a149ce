/*
 * Runs the profile popup. ShowAniStart opens it and requests the profile, and RecvProfile fills
 * the header labels, drops activecons with no time left, and opens the today tab. The today and
 * general tabs share one panel and differ only in which play history they display. The activecon
 * tab lays activecons out in pages of 12 under ugRoot with one dot per page under ugRootPage, and
 * rebuilds only when the item set looks different. Scroll events move the highlighted dot, and
 * leaving the activecon tab or closing stops each item's remaining-time timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProfileManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one others reach.
	/// </summary>
	public static ProfileManager Instance;

	//====================================================================================
	// 프로필팝업_구조물
	//====================================================================================
	private int TabIdx;
	public GameObject[] Tab_Select_Obj;
	public GameObject[] Profile_Tab;

	public UITexture T_Img;
	public GameObject spine_loading;
	public UILabel L_Nick;
	public UILabel L_IDR;
	public UILabel L_Lv;
	public UILabel L_Chip;
	public UILabel L_Candy;
	public UILabel L_Like;

	//오늘탭
	public UILabel L_gainChip;
	public UILabel L_lostChip;
	public UILabel L_playCnt_C;
	public UILabel L_playCnt_P;
	public UILabel L_bestJokboCS;
	public UILabel L_bestJokboBaduki;

	//다른탭
	public UILabel L_winCntCS;
	public UILabel L_loseCntCS;
	public UILabel L_per;

	public UILabel L_winCntBaduki;
	public UILabel L_loseCntBaduki;
	public UILabel L_perBaduki;

	//====================================================================================
	// 기본몽타뉴프로필
	//====================================================================================
	public string id;
	public string nickName;
	public int level;
	public long chip;
	public int likeCnt;
	public stPlayHistory stPlayHistory = new stPlayHistory();
	public stPlayHistory todayHistory = new stPlayHistory();


	//====================================================================================
	// 액티브콘탭
	//====================================================================================
	public GameObject L_Text;
	public UIScrollView m_ScrollView;
	public UIGrid ugRoot;
	private float Panel_Size_W = 0f;
	private int totalPageCnt = 0;
	private int currentPageCnt = 0;
	private int oldPageCnt = 0;
	public Animator A_Edge;

	public GameObject pageItem;
	public GameObject acItem;
	public UIGrid ugRootPage;
	public GameObject pointItem;
	public List<GameObject> activeCon = new List<GameObject>();
	public List<GameObject> arrayPoint = new List<GameObject>();

	/// <summary>
	/// Ensures the scroll handlers are added and the panel width is read only on the first
	/// non-empty activecon tab. This keeps repeat visits from stacking duplicate handlers.
	/// </summary>
	private bool b_firstEvent = true;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// 프로필 오픈시 초기화
	/// </summary>
	public void Initialize()
	{
		// Only the lists are cleared here, not the child objects. The next non-empty activecon tab
		// then sees a count mismatch and destroys and rebuilds them.
		A_Edge.SetBool("on", false);
		activeCon.Clear();
		arrayPoint.Clear();
	}

	/// <summary>
	/// 프로필 팝업 종료 체크
	/// </summary>
	/// <returns></returns>
	public bool CheckShowPopup()
	{
		// Returns true when the popup is open and has started closing, so the caller knows the
		// close was handled here.
		if(A_Edge.gameObject.activeSelf)
		{
			CloseAniStart();
			return true;
		}
		return false;
	}

	public void ActiveOnOff(bool onoff)
	{
		A_Edge.gameObject.SetActive(onoff);
	}

	public void ShowAniStart()
	{
		ActiveOnOff(true);
		A_Edge.SetBool("on", true);

		// Labels fill only when the reply reaches RecvProfile. Until then they show whatever the
		// last profile set.
		MainHomeSocketProcess.Instance.Req_GetProfile(gPTBuffer.stMyInfo.szID);
	}

	public void CloseAniStart()
	{
		A_Edge.SetBool("on", false);
	}

	public void TodayTab()
	{
		// Timers on activecon items keep running while hidden unless they are stopped when
		// switching away.
		TimeStopCoroutine();

		TabIdx = 0;
		SetSelectTab();
		Profile_Tab[0].SetActive(true);
		Profile_Tab[1].SetActive(false);

		TabHistory(todayHistory);
	}

	public void GeneralTab()
	{
		TimeStopCoroutine();

		TabIdx = 1;
		SetSelectTab();
		// Same panel as the today tab. Only the history passed to TabHistory changes.
		Profile_Tab[0].SetActive(true);
		Profile_Tab[1].SetActive(false);

		TabHistory(stPlayHistory);
	}

	public void ActiveconTab()
	{
		TabIdx = 2;
		SetSelectTab();
		Profile_Tab[0].SetActive(false);
		Profile_Tab[1].SetActive(true);

		// Timers are not stopped here. TapActivecon restarts them via CheckSameCount when the item
		// set is unchanged.
		TapActivecon();
	}

	private void SetSelectTab()
	{
		for (int i = 0; i < Tab_Select_Obj.Length; i++)
		{
			if (i == TabIdx)
				Tab_Select_Obj[i].SetActive(true);
			else
				Tab_Select_Obj[i].SetActive(false);
		}
	}

	public void RecvProfile(R_GETPROFILE rGP)
	{
		// The method name is passed as a string, so SetProfileImg must keep that name for the
		// image callback to arrive.
		FBManager.Instance.getProfileImg(this.gameObject, "SetProfileImg");

		id = rGP.id;
		L_Lv.text = rGP.level.ToString();
		L_Nick.text = rGP.nickName;
		L_IDR.text = "(" + rGP.id + ")";
		L_Chip.text = Function.GetMoney(rGP.chip,false,false);
		L_Candy.text = rGP.candy.ToString();
		L_Like.text = rGP.likeCnt.ToString();

		todayHistory = rGP.todayHistory;
		stPlayHistory = rGP.stPlayHistory;
		gPTBuffer.activeconList = rGP.activeconList;

		//남은 유통기한 0인 액티브콘 삭제
		for (int i = gPTBuffer.activeconList.Count - 1; i >= 0; i--)
		{
			// Iterating from the end keeps the indices still to be visited valid as items are
			// removed.
			if (gPTBuffer.activeconList[i].remainSeconds == 0)
			{
				gPTBuffer.activeconList.Remove(gPTBuffer.activeconList[i]);
			}
		}

		// Every received profile lands on the today tab, whichever tab was open.
		TodayTab();
	}

	public void SetProfileImg(Texture profile)
	{
		// Hides the loading spinner once the image callback arrives.
		spine_loading.SetActive(false);
		T_Img.mainTexture = profile;
	}

	private void TabHistory(stPlayHistory history)
	{
		L_gainChip.text = Function.GetMoney(history.gainChip,false,false);
		L_lostChip.text = Function.GetMoney(history.loseChip,false,false);
		L_playCnt_C.text = history.playCntCS.ToString();
		L_playCnt_P.text = history.playCntBaduki.ToString();
		CheckJokbo_Capsa(L_bestJokboCS, history.bestJokboCS);
		CheckJokbo_Baduki(L_bestJokboBaduki, history.bestJokboBaduki);

		L_winCntCS.text = history.winCntCS.ToString() + " Win";
		L_loseCntCS.text = history.loseCntCS.ToString() + " Lose";
		// A zero win count gives "(0%)" directly, which also avoids dividing by zero when both
		// counts are 0. For example, 3 wins and 1 loss give "(75.00%)".
		if (history.winCntCS > 0)
		{
			float result = ((float)history.winCntCS / ((float)history.winCntCS + (float)history.loseCntCS)) * 100f;
			string percent = string.Format("{0:f2}", result);
			L_per.text = "(" + percent + "%)";
		}
		else
			L_per.text = "(0%)";

		L_winCntBaduki.text = history.winCntBaduki.ToString() + " Win";
		L_loseCntBaduki.text = history.loseCntBaduki.ToString() + " Lose";
		if (history.winCntBaduki > 0)
		{
			float result = ((float)history.winCntBaduki / ((float)history.winCntBaduki + (float)history.loseCntBaduki)) * 100f;
			string percent = string.Format("{0:f2}", result);
			L_perBaduki.text = "(" + percent + "%)";
		}
		else
			L_perBaduki.text = "(0%)";
	}

	private void CheckJokbo_Capsa(UILabel obj, int jokbo)
	{
		// A value matching no case leaves the label's previous text in place.
		switch (jokbo)
		{
			case (int)Capsa_Jokbo_Info.GOLD_DRAGON:
				obj.text = "Gold Dragon";
				break;
			case (int)Capsa_Jokbo_Info.DRAGON:
				obj.text = "Dragon";
				break;
			case (int)Capsa_Jokbo_Info.SIX_PAIRS:
				obj.text = "Six Pairs";
				break;
			case (int)Capsa_Jokbo_Info.THREE_STRAIGHT:
				obj.text = "Three Straight";
				break;
			case (int)Capsa_Jokbo_Info.THREE_FLUSH:
				obj.text = "Three Flush";
				break;
			case (int)Capsa_Jokbo_Info.ROYAL_STRAIGHT_FLUSH:
				obj.text = "Royal Straight Flush";
				break;
			case (int)Capsa_Jokbo_Info.STRAIGHT_FLUSH:
				obj.text = "Straight Flush";
				break;
			case (int)Capsa_Jokbo_Info.FOURCARD:
				obj.text = "Four of a Kind";
				break;
			case (int)Capsa_Jokbo_Info.FULL_HOUSE:
				obj.text = "Full House";
				break;
			case (int)Capsa_Jokbo_Info.FLUSH:
				obj.text = "Flush";
				break;
			case (int)Capsa_Jokbo_Info.STRAIGHT:
				obj.text = "Straight";
				break;
			case (int)Capsa_Jokbo_Info.TRIPLE:
				obj.text = "Three of a Kind";
				break;
			case (int)Capsa_Jokbo_Info.TWOPAIR:
				obj.text = "TwoPairs";
				break;
			case (int)Capsa_Jokbo_Info.ONEPAIR:
				obj.text = "Pair";
				break;
			case (int)Capsa_Jokbo_Info.HIGH_CARD:
				obj.text = "High Card";
				break;
			case (int)Capsa_Jokbo_Info.NOTHING:
				obj.text = string.Empty;
				break;
		}
	}

	private void CheckJokbo_Baduki(UILabel obj, int jokbo)
	{
		// Unmatched values also leave the label unchanged. NONE clears it.
		switch (jokbo)
		{
			case (int)BadukiValue_Result.NONE:
				obj.text = string.Empty;
				break;
			case (int)BadukiValue_Result.A_TOP:
				obj.text = "TOP";
				break;
			case (int)BadukiValue_Result.A_TWO:
				obj.text = "TWO BASE";
				break;
			case (int)BadukiValue_Result.A_BASE:
				obj.text = "K BASE";
				break;
			case (int)BadukiValue_Result.A_MADE:
				obj.text = "Q BASE";
				break;
			case (int)BadukiValue_Result.A_MADE_J:
				obj.text = "J BASE";
				break;
			case (int)BadukiValue_Result.A_MADE_10:
				obj.text = "10 BASE";
				break;
			case (int)BadukiValue_Result.A_MADE_9:
				obj.text = "9 BASE";
				break;
			case (int)BadukiValue_Result.A_MADE_8:
				obj.text = "8 BASE";
				break;
			case (int)BadukiValue_Result.A_MADE_7:
				obj.text = "7 BASE";
				break;
			case (int)BadukiValue_Result.A_MADE_6:
				obj.text = "6 BASE";
				break;
			case (int)BadukiValue_Result.A_MADE_5:
				obj.text = "5 BASE";
				break;
			case (int)BadukiValue_Result.A_MADE_4:
				obj.text = "4 BASE";
				break;
			case (int)BadukiValue_Result.A_MADE_3:
				obj.text = "3 BASE";
				break;
			case (int)BadukiValue_Result.TYPE_K_MADE:
				obj.text = "K MADE";
				break;
			case (int)BadukiValue_Result.TYPE_Q_MADE:
				obj.text = "Q MADE";
				break;
			case (int)BadukiValue_Result.TYPE_J_MADE:
				obj.text = "J MADE";
				break;
			case (int)BadukiValue_Result.TYPE_10_MADE:
				obj.text = "10 MADE";
				break;
			case (int)BadukiValue_Result.TYPE_9_MADE:
				obj.text = "9 MADE";
				break;
			case (int)BadukiValue_Result.TYPE_8_MADE:
				obj.text = "8 MADE";
				break;
			case (int)BadukiValue_Result.TYPE_7_MADE:
				obj.text = "7 MADE";
				break;
			case (int)BadukiValue_Result.TYPE_6_MADE:
				obj.text = "6 MADE";
				break;
			case (int)BadukiValue_Result.TYPE_5_MADE:
				obj.text = "5 MADE";
				break;
			case (int)BadukiValue_Result.A_MADE7_THIRD:
				obj.text = "THIRD";
				break;
			case (int)BadukiValue_Result.A_MADE7_SECOND:
				obj.text = "SECOND";
				break;
			case (int)BadukiValue_Result.A_GOLD_FRONT:
				obj.text = "GOLF";
				break;
		}
	}

	//-------------------------------------------------------------
	//액티브콘 탭
	//-------------------------------------------------------------
	public void TapActivecon()
	{
		// With no activecons, the lists are cleared, the pages and dots are destroyed, and only
		// the empty-state text stays visible.
		if (gPTBuffer.activeconList.Count <= 0)
		{
			L_Text.SetActive(true);
			activeCon.Clear();
			arrayPoint.Clear();
			NGUITools.DestroyChildren(ugRoot.gameObject.transform);
			NGUITools.DestroyChildren(ugRootPage.gameObject.transform);
			m_ScrollView.gameObject.SetActive(false);
			ugRootPage.gameObject.SetActive(false);
		}
		else
		{
			L_Text.SetActive(false);
			m_ScrollView.gameObject.SetActive(true);
			ugRootPage.gameObject.SetActive(true);

			if (b_firstEvent)
			{
				//이벤트 정의
				m_ScrollView.onStoppedMoving += OnScrollWindowDragFinished;
				m_ScrollView.onMomentumMove += OnScrollWindowMomentumMove;

				// The view width read here defines one page in the scroll page math and is not
				// re-read later.
				Panel_Size_W = m_ScrollView.panel.GetViewSize().x;

				b_firstEvent = false;
			}

			// || evaluates CheckSameCount only when the sizes already match, so timers restart
			// only then. A rebuild happens when sizes differ or when the matched pairs do not
			// equal the list size.
			if (activeCon.Count != gPTBuffer.activeconList.Count || CheckSameCount() != gPTBuffer.activeconList.Count)
			{
				NGUITools.DestroyChildren(ugRoot.gameObject.transform);
				NGUITools.DestroyChildren(ugRootPage.gameObject.transform);
				activeCon.Clear();
				arrayPoint.Clear();

				//한 페이지에 보여줄 갯수 12개
				int iPageActiveconCnt = 12;

				// The count is divided into pages of 12. For example, 25 items give 2 full pages
				// plus a remainder of 1, so 3 pages of sizes {12, 12, 1}.
				totalPageCnt = gPTBuffer.activeconList.Count / iPageActiveconCnt; //전체 페이지 계산
				int iRemainder = gPTBuffer.activeconList.Count % iPageActiveconCnt; //마지막페이지 갯수

				if (iRemainder != 0)
					totalPageCnt += 1;

				int[] arrayPageCnt = new int[totalPageCnt];

				for (int i = 0; i < arrayPageCnt.Length; i++)
				{
					if (i == (arrayPageCnt.Length - 1)) //마지막?
					{
						// The last page holds 12 items when the count divides evenly, otherwise it
						// holds the remainder.
						arrayPageCnt[i] = iPageActiveconCnt;

						if (iRemainder != 0)
							arrayPageCnt[i] = iRemainder;
					}
					else
						arrayPageCnt[i] = iPageActiveconCnt;
				}

				for (int k = 0; k < totalPageCnt; k++)
				{
					GameObject temppageItem = NGUITools.AddChild(ugRoot.gameObject, pageItem);
					temppageItem.transform.localPosition = new Vector3(0f, 0f, -4f);

					for (int n = 0; n < arrayPageCnt[k]; n++)
					{
						// Items are taken in list order, so page k item n is entry k*12+n.
						stActivecon temp = gPTBuffer.activeconList[(k * iPageActiveconCnt) + n];

						string idx = temp.activeconIndex.ToString();
						ActiveconDATA itemData = AssetBundleManager.Instance.json_activecon[idx];

						GameObject goItem = NGUITools.AddChild(temppageItem, acItem);
						goItem.GetComponent<P_ActiveconItem>().SetItem(itemData, temp.remainSeconds);
						// Items sit in a 4-column, 3-row grid, 160 apart horizontally and 125
						// vertically. For example, n=5 gives column 1, row 1, at (-80, 21).
						goItem.transform.localPosition = new Vector3(-240 + ((n%4)*160), 146 + ((n/4)* -125), 0);
						activeCon.Add(goItem);
					}

					temppageItem = NGUITools.AddChild(ugRootPage.gameObject, pointItem);

					// Only the first page's dot gets the highlight sprite, and the page trackers
					// start at 0. The other dots keep the prefab's sprite.
					if (k == 0)
					{
						temppageItem.GetComponent<UISprite>().spriteName = "ig_emot_point_normal";
						currentPageCnt = k;
						oldPageCnt = currentPageCnt;
					}

					arrayPoint.Add(temppageItem);
				}
			}

			//재정렬
			ugRoot.Reposition();
			ugRootPage.Reposition();

			// Resetting the scroll returns the view to its start after the grids are laid out
			// again.
			m_ScrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Counts pairs of matching activeconIndex values between the list and the built items, and
	/// restarts each matched item's timer with its new remaining seconds. Duplicate indices are
	/// counted once per pair.
	/// </summary>
	private int CheckSameCount()
	{
		int iSameCount = 0;
		for (int k = 0; k < gPTBuffer.activeconList.Count; k++)
		{
			for (int j = 0; j < activeCon.Count; j++)
			{
				if (activeCon[j].GetComponent<P_ActiveconItem>().getItemIdx() == gPTBuffer.activeconList[k].activeconIndex)
				{
					activeCon[j].GetComponent<P_ActiveconItem>().StartCheckRemainTime(gPTBuffer.activeconList[k].remainSeconds);
					iSameCount++;
				}
			}
		}
		return iSameCount;
	}

	void OnScrollWindowMomentumMove()
	{
		float offset = m_ScrollView.panel.clipOffset.x;
		if(totalPageCnt > 1)
		{
			// Rounds to the nearest page by adding half a width. For example, with a width of 800
			// and an offset of 500, (500+400)/800 gives page 1.
			currentPageCnt = (int)((offset + (Panel_Size_W / 2)) / Panel_Size_W);
			// 페이지 이동이 됐을 경우에만 Sprite 변경
			if(currentPageCnt != oldPageCnt)
			{
				ChangeSprite();
			}
		}
	}

	void OnScrollWindowDragFinished()
	{
		float offset = m_ScrollView.panel.clipOffset.x;
		if(totalPageCnt > 1)
		{
			// Here only 30 units of slack are added before truncating. For example, with a width
			// of 800, an offset of 780 gives page 1 and an offset of 760 gives page 0.
			currentPageCnt = (int)((offset+30) / Panel_Size_W);
			// 페이지 이동이 됐을 경우에만 Sprite 변경
			if(currentPageCnt != oldPageCnt)
			{
				ChangeSprite();
			}
		}
	}

	private void ChangeSprite()
	{
		// The old dot goes back to disabled and the new one is highlighted. Storing the new page
		// makes the next move compare against it.
		arrayPoint[oldPageCnt].GetComponent<UISprite>().spriteName = "ig_emot_point_disable";
		arrayPoint[currentPageCnt].GetComponent<UISprite>().spriteName = "ig_emot_point_normal";
		oldPageCnt = currentPageCnt;
	}

	private void TimeStopCoroutine()
	{
		// Stops the timers on every built activecon item. Any that were never started are still
		// called.
		for (int i = 0; i < activeCon.Count; i++)
		{
			activeCon[i].GetComponent<P_ActiveconItem>().StopCheckRemainTime();
		}
	}

	public void ClickCloseButton()
	{
		// Timers are stopped before the close animation so they do not keep running after the
		// popup closes.
		TimeStopCoroutine();
		MainHomePopupManager.Instance.CloseAniStart();
	}

}
