/*
 * Runs the gift box popup. ShowAniStart opens the panel and asks the server for the gift list.
 * UpdateInfo then syncs one GiftListItem row per gift with that list, keyed by gift idx.
 * ReceiveItem handles a claim reply in one of two ways: a single claim starts the matching row's
 * animator, and a claim-all reply opens the All_Receive summary with money and cash merged.
 * RemoveItem and RemoveAllAni spawn a TweenMoveObj effect that carries the received gifts toward
 * toTarget and clears the rows. m_GiftItemObj is the shared record of live rows, and these methods
 * look rows up in it by idx.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GiftBoxManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last manager to wake is the one reached through Instance.
	/// GiftListItem.StartLightMove calls RemoveItem through it.
	/// </summary>
	public static GiftBoxManager Instance;
	
	float SpringY;

	public Animator A_Edge;

	public GameObject All_Receive;



	public UISprite S_Blind;
	public UIScrollView a_ScrollView;
	/// <summary>
	/// a_ugRoot and a_giftITEM build the claim-all summary rows shown inside All_Receive. The
	/// unprefixed ugRoot and giftITEM below build the main gift list.
	/// </summary>
	public UIGrid a_ugRoot;
	public GameObject a_giftITEM;

	public UIScrollView m_ScrollView;
	public UIGrid ugRoot;
	public GameObject giftITEM;
	[HideInInspector]
	public List<GameObject> m_GiftItemObj = new List<GameObject>();
	
	public GameObject TweenMoveObj;
	public GameObject toTarget;
	
	/// <summary>
	/// Merged result of the last claim-all reply. RemoveAllAni hands it to the reward effect.
	/// </summary>
	private List<stGift> recAllList = new List<stGift>();	
	/// <summary>
	/// Gifts from the last single-claim reply that matched a row. RemoveItem hands it to the reward
	/// effect.
	/// </summary>
	public List<stGift> recGiftList = new List<stGift>();	
	
	public GameObject L_Warning;
	private int iGiftListCount;
	
	private List<GameObject> m_MoveObj = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}
	
	/// <summary>
	/// Clears the "on" flag and every cached list, so the manager starts with no rows, claims or
	/// moving effects on record.
	/// </summary>
	public void Initialize()
	{
		A_Edge.SetBool("on",false);
		m_GiftItemObj.Clear();
		recAllList.Clear();	
		recGiftList.Clear();	
		m_MoveObj.Clear();
	}

	
	/// <summary>
	/// Closes one layer per call, the claim-all panel before the main panel. It returns false only
	/// when neither is active.
	/// </summary>
	public bool CheckShowPopup() 
	{		
		if(All_Receive.activeSelf)
		{
			ClosePopup();	
			return true;
		}
		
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
		A_Edge.SetBool("on",true);	
		MainHomeSocketProcess.Instance.Req_GiftBoxList();
	}
	
	public void CloseAniStart() 
	{
		// Only clears the animator flag, so the panel object stays active.
		A_Edge.SetBool("on",false);	
	}
	
	public void ClickClose()
	{
		MainHomePopupManager.Instance.CloseAniStart();
	}
	
	public void ClickGiftAll()
	{
		SOUND.Instance.play(SOUNDIDX.Coin2, false);
		// Passing -1 asks to claim everything. ReceiveItem treats a negative giftIdx in the reply
		// as claim-all.
		MainHomeSocketProcess.Instance.Req_GiftDelete(-1);
	}
	
	public void ClickGiftAllOk()
	{
		All_Receive.GetComponent<Animator>().enabled = true;	
		
	}
	
	public void ClosePopup()
	{
		m_GiftItemObj.Clear();	
		// Disabling the animator before hiding lets ClickGiftAllOk restart it from an enabled
		// state on the next claim-all.
		All_Receive.GetComponent<Animator>().enabled = false;	
		All_Receive.SetActive(false);	
	}
	
	/// <summary>
	/// A null or empty list wipes all rows and shows L_Warning. Otherwise the first pass drops rows
	/// whose idx is gone and the second adds new gifts and refreshes timers. Example: rows {1,2,3}
	/// and list {2,3,4} destroy row 1, add row 4, and reset the remaining seconds of rows 2 and 3.
	/// </summary>
	public void UpdateInfo(SerializableList<stGift> giftList)
	{
		if(giftList==null || giftList.Count == 0)
		{
			NGUITools.DestroyChildren(ugRoot.gameObject.transform);
			m_GiftItemObj.Clear();
			
			if (!L_Warning.gameObject.activeSelf)
			{
				L_Warning.gameObject.SetActive(true);
			}
		}
		else
		{
			if (L_Warning.gameObject.activeSelf)
			{
				L_Warning.gameObject.SetActive(false);
			}
			
			// i only advances when a row is kept, because Remove shifts the next row into slot i.
			for(int i = 0; i < m_GiftItemObj.Count; )
			{
				if (!CheckDelFriendList(giftList, m_GiftItemObj[i].GetComponent<GiftListItem>().getIdx()))						
				{
					NGUITools.Destroy(m_GiftItemObj[i]);
					m_GiftItemObj.Remove(m_GiftItemObj[i]);
					
					ugRoot.Reposition();
					m_ScrollView.GetComponent<UIScrollView>().ResetPosition();
				}
				else
				{
					i++;	
				}
			}
			
			for(int i = 0; i < giftList.Count; i++)
			{
				if(!CheckAddFriendList(m_GiftItemObj, giftList[i].idx))						
				{
					stGift info = giftList[i];
					
					GameObject go = NGUITools.AddChild (ugRoot.gameObject, giftITEM);
					GiftListItem Item = go.GetComponent<GiftListItem>();
					Item.UpdateUI(info);
					
					m_GiftItemObj.Add(go);
				}else{
					for(int j = 0; j < m_GiftItemObj.Count; j++)
					{
						if (m_GiftItemObj[j].GetComponent<GiftListItem>().getIdx() == giftList[i].idx)
						{
							m_GiftItemObj[j].GetComponent<GiftListItem>().SetTime(giftList[i].remainSeconds);
						}
					}
				}
			}
		}
		ugRoot.Reposition();
		m_ScrollView.GetComponent<UIScrollView>().ResetPosition();
	}
	
	/// <summary>
	/// Returns true when idx is still in the server list, meaning the row should be kept. This is a
	/// linear scan.
	/// </summary>
	bool CheckDelFriendList(List<stGift> fList, long idx)
	{
		for(int i = 0; i < fList.Count; i++)
		{	
			if(idx == fList[i].idx)
			{
				return true;	
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns true when some row already shows this gift idx, so no duplicate row is created.
	/// </summary>
	bool CheckAddFriendList(List<GameObject> fList, long idx)
	{
		for(int i = 0; i < fList.Count; i++)
		{		
			if(fList[i].GetComponent<GiftListItem>().getIdx() == idx)
			{
				return true;
			}
		}	
		
		return false;
	}
	
	public void ReceiveItem(R_GET_GIFTITEM data)
	{
		// Returns early when there are no rows or the reply carries no gifts.
		if(m_GiftItemObj.Count <= 0 || data.recvGiftList.Count <= 0)
		{
			return;
		}
		
		// A negative giftIdx marks a claim-all reply.
		if(data.giftIdx < 0)
		{
			All_Receive.SetActive(true);	
			// The blind is stretched by ScreenOffset on both edges, which is why the offset is
			// doubled.
			S_Blind.height = (int)S_Blind.localSize.y + gPTBuffer.ScreenOffset*2;
			All_Receive.transform.localScale = new Vector2(1f,1f);
			recAllList.Clear();		
			
			// All money gifts fold into the first money entry and all cash gifts into the first
			// cash entry, while other items stay separate. Example: money 100, cash 5, money 50,
			// item X gives money 150, cash 5, item X. The first money gift object itself is
			// increased, so it also changes inside data.recvGiftList.
			bool bMoney = true;
			bool bCash = true;
			
			for(int i = 0; i < data.recvGiftList.Count; i++)
			{	
				if(data.recvGiftList[i].itemKind == (int)ITEM_KIND.ITEM_MONEY)
				{
					if(bMoney)
					{
						recAllList.Add(data.recvGiftList[i]);
						bMoney = false;
					}else{
						for(int j = 0; j < recAllList.Count; j++)
						{	
							if(recAllList[j].itemKind == (int)ITEM_KIND.ITEM_MONEY)
							{
								recAllList[j].itemValue += data.recvGiftList[i].itemValue ;
							}
						}
					}
				}else if(data.recvGiftList[i].itemKind == (int)ITEM_KIND.ITEM_CASH){
					if(bCash)
					{
						recAllList.Add(data.recvGiftList[i]);
						bCash = false;
					}else{
						for(int j = 0; j < recAllList.Count; j++)
						{	
							if(recAllList[j].itemKind == (int)ITEM_KIND.ITEM_CASH)
							{
								recAllList[j].itemValue += data.recvGiftList[i].itemValue ;
							}
						}
					}						
				}else{
					recAllList.Add(data.recvGiftList[i]);
				}
			}			
			
			NGUITools.DestroyChildren(a_ugRoot.gameObject.transform);
			for(int i = 0; i < recAllList.Count; i++)
			{
				GameObject go = NGUITools.AddChild (a_ugRoot.gameObject, a_giftITEM);
				GiftAllItem Item = go.GetComponent<GiftAllItem>();

				Item.UpdateUI(recAllList[i]);					
			}
			
			a_ugRoot.Reposition();
		}else{
			// Single claim: each reply gift is matched to a row by idx, its animator is started
			// and the gift is recorded. Reply gifts with no matching row are skipped.
			recGiftList.Clear();		
			for(int i = 0; i < data.recvGiftList.Count; i++)
			{			
				for(int j = 0; j < m_GiftItemObj.Count; j++)
				{	
					int nIdx = m_GiftItemObj[j].GetComponent<GiftListItem>().idx;
					
					if(data.recvGiftList[i].idx == nIdx)
					{
						m_GiftItemObj[j].GetComponent<Animator>().enabled = true;
						recGiftList.Add(data.recvGiftList[i]);
						break;
					}
				}	
			}	
		}	
	}
	
	/// <summary>
	/// Destroys the rows of both grids and clears the row and merge lists. It does nothing when
	/// there are no rows.
	/// </summary>
	public void RemoveItemAll()
	{
		if(m_GiftItemObj.Count <= 0)
		{
			return;
		}
			
		m_MoveObj.Clear();		
		NGUITools.DestroyChildren(ugRoot.gameObject.transform);		
		NGUITools.DestroyChildren(a_ugRoot.gameObject.transform);		
		
		m_GiftItemObj.Clear();
		recAllList.Clear();	
	}
	
	/// <summary>
	/// Finds the row with this idx and replaces it with a reward effect that starts at the row's
	/// position. The spring target is read before the row is removed.
	/// </summary>
	public void RemoveItem(int idx)
	{
		if(m_GiftItemObj.Count <= 0)
		{
			return;
		}
					
		SpringY = m_ScrollView.gameObject.GetComponent<SpringPanel>().target.y;	
		
		for (int i = 0; i < m_GiftItemObj.Count; i++)
		{
			if (idx == m_GiftItemObj[i].GetComponent<GiftListItem>().idx)			
			{
				// The effect is parented to the manager rather than the row, so it survives the
				// row being destroyed just below.
				GameObject gob = NGUITools.AddChild (gameObject, TweenMoveObj);
				gob.transform.position = m_GiftItemObj[i].transform.position;
				gob.GetComponent<GiftEffAni>().SetItem(toTarget, recGiftList);
				
				NGUITools.Destroy(m_GiftItemObj[i]);
				m_GiftItemObj.Remove(m_GiftItemObj[i]);
				
				ugRoot.Reposition();
				m_ScrollView.GetComponent<UIScrollView>().ResetPosition();					
				
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Does nothing until a claim-all reply has filled recAllList. A single effect starts from the
	/// All_Receive panel, and then both grids are emptied.
	/// </summary>
	public void RemoveAllAni()
	{
		if(recAllList.Count <= 0)
		{
			return;
		}
		
		SpringY = m_ScrollView.gameObject.GetComponent<SpringPanel>().target.y;
		GameObject gob = NGUITools.AddChild (gameObject, TweenMoveObj);
		gob.transform.position = All_Receive.transform.position;
		gob.GetComponent<GiftEffAni>().SetItem(toTarget, recAllList);
		
		NGUITools.DestroyChildren(ugRoot.gameObject.transform);		
		NGUITools.DestroyChildren(a_ugRoot.gameObject.transform);	
	}

}
