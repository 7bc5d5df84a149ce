/*
 * One row of the gift list. UpdateUI copies a stGift into public fields, builds the message and
 * icon, and starts a countdown coroutine that redraws once per second. The coroutine is started
 * and stopped by its string name, so SetTime and AnimaionEnd can stop it. ClickButton sends a
 * claim for this idx, and StartLightMove hands removal to GiftBoxManager.RemoveItem.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class GiftListItem : MonoBehaviour {	

	public int idx;							//선물 넘버	
	public string userid;					//타겟 유저 아이디	
	public string fromUserid;				//선물 보낸 유저 아이디	
	public string msg;	//메시지				
	public int giftKind; //선물 종류					
	public int itemKind; //선물 종류			1:금 / 2:캐시	
	public int itemIndex; //아이템 인덱스	
	public long itemValue; //아이템 가치	
	public int remainSeconds; //남은 시간	
	
	public UITexture T_ProfileImg;
	public UILabel L_FromId;
	public UILabel L_RemainTime;
	public UILabel L_Msg;
	
	public UITexture T_IconImg;
	public UILabel L_Take;
	// Use this for initialization
	void Start () {
	
	}
	
	public long getIdx()
	{
		return idx;
	}

	public void UpdateUI(stGift data)
	{
		// The long idx is cast to int here, and getIdx widens it back to long for comparisons.
		idx = (int)data.idx;
		userid = data.userid;		
		fromUserid = data.fromUserid;		
		msg = data.msg;		//메시지			
		giftKind = data.giftKind;	//선물 종류					
		itemKind = data.itemKind; //선물 종류		
		itemIndex = data.itemIndex;	//아이템 인덱스
		itemValue = data.itemValue;	//아이템 가치	
		remainSeconds = data.remainSeconds;	//남은 시간							
				
		L_FromId.text = fromUserid;
		
		// With no message, giftKind picks a language key, and kinds not listed leave the key at 0.
		// The value text is then the formatted money amount, the raw cash number, or the activecon
		// name falling back to itemIndex.
		if(msg == string.Empty || msg == null)
		{	
			int nCode = 0;
			switch(giftKind)
			{
				case (int)GIFT_TYPE.GIFT_M_JOIN_CASH:		nCode = 10001;	break;
				case (int)GIFT_TYPE.GIFT_M_JOIN_MONEY:		nCode = 10002;	break;
				case (int)GIFT_TYPE.GIFT_M_CLEAR_QUEST: 	nCode = 10003;	break;
				case (int)GIFT_TYPE.GIFT_M_CLEAR_ACHIVE:	nCode = 10004;	break;
				case (int)GIFT_TYPE.GIFT_M_CLEAR_ROTATION:	nCode = 10005;	break;
				case (int)GIFT_TYPE.GIFT_M_CLEAR_BLITZ:		nCode = 10006;	break;
				case (int)GIFT_TYPE.GIFT_M_EVENT_BOARD:		nCode = 10007;	break;
				case (int)GIFT_TYPE.GIFT_M_CLEAR_PUZZLE:	nCode = 10008;	break;
			}
			
			string convertStr = AssetBundleManager.Instance.LanguageConvert(nCode.ToString());
			string allValue = string.Empty;
			if(itemKind == (int)ITEM_KIND.ITEM_MONEY)			// 소지금지급
			{	
				allValue = Function.GetMoney(itemValue, false, false).Trim();
			}else if(itemKind == (int)ITEM_KIND.ITEM_CASH){		// 캐시지급				
				allValue = itemValue.ToString();
			}else{												// 아이템 지급
				ActiveconDATA aCON = null;
				if(AssetBundleManager.Instance.json_activecon.TryGetValue(itemIndex.ToString(), out aCON))
				{	
					allValue = aCON.Name;
				}else{
					allValue = itemIndex.ToString();
				}
			}
		
			// Blitz and event board texts show the value alone. Other kinds append a localized
			// unit word for money and cash.
			if(giftKind == (int)GIFT_TYPE.GIFT_M_CLEAR_BLITZ || giftKind == (int)GIFT_TYPE.GIFT_M_EVENT_BOARD)
			{
				L_Msg.text = string.Format(convertStr, allValue);
			}else{
				string itemType = string.Empty;
				if(itemKind == (int)ITEM_KIND.ITEM_MONEY)			// 소지금지급
				{	
					itemType = AssetBundleManager.Instance.LanguageConvert("1202");
					L_Msg.text = string.Format(convertStr, allValue) + " " + itemType;
				}else if(itemKind == (int)ITEM_KIND.ITEM_CASH){		// 캐시지급				
					itemType = AssetBundleManager.Instance.LanguageConvert("1203");
					L_Msg.text = string.Format(convertStr, allValue) + " " + itemType;
				}else{												// 아이템 지급
					L_Msg.text = string.Format(convertStr, allValue);
				}
			}
		}else{
			L_Msg.text = msg;
		}
		
		L_Take.text = GameSceneManager.Instance.LanguageConvert(1303);
		
		string nameId = string.Empty;
		// Kinds with LINK 1 take their icon name from the activecon entry's Index, and the others
		// from the itemkind Name. A missing activecon key is caught and leaves nameId unchanged.
		if(AssetBundleManager.Instance.json_itemkind[itemKind.ToString()].LINK == 1)
		{
			try{
				nameId = AssetBundleManager.Instance.json_activecon[itemIndex.ToString()].Index.ToString();
			}catch (KeyNotFoundException){
				Console.WriteLine ("*****KeyNotFoundException******");
			}	
		}else{
			nameId = AssetBundleManager.Instance.json_itemkind[itemKind.ToString()].Name;
		}
		
		Texture aCoin = Resources.Load("Images/Texture/giftItem_" + nameId) as Texture;
		// The icon is replaced only when the texture loads, so otherwise the prefab's icon stays.
		if(aCoin != null)
		{
			T_IconImg.mainTexture = aCoin;
		}	
	
		StartCoroutine("CheckRemainTime");
	}
	
	public void SetTime(int time)
	{
		// Stopping by name before restarting keeps a single countdown running with the new value.
		StopCoroutine("CheckRemainTime");
		remainSeconds = time;
		StartCoroutine("CheckRemainTime");
	}
	
	/// <summary>
	/// Draws first, waits one second, then decrements, so the starting value is visible
	/// immediately. The loop never ends by itself; it stops through StopCoroutine or when the
	/// object is destroyed.
	/// </summary>
	private IEnumerator CheckRemainTime()
	{
		while (true)
		{
			SetRemainTime();
			yield return new WaitForSeconds(1f);
			remainSeconds -=1;
		}
	}
	/// <summary>
	/// TimeSpan.ToString adds a "d." prefix only when a day part exists, so the split yields two
	/// parts only then. Example: 90061 seconds gives "1.01:01:01", shown as day "1" plus "01:01:01"
	/// in pale yellow, while 3661 gives "01:01:01" alone in red.
	/// </summary>
	private void SetRemainTime()
	{
		TimeSpan span = TimeSpan.FromSeconds(remainSeconds);	
		string timeSpanAsTimeString = span.ToString();
		string[] spanTime = timeSpanAsTimeString.Split('.');
		
		string convertStr1 = GameSceneManager.Instance.LanguageConvert(1304);
		string convertStr2 = GameSceneManager.Instance.LanguageConvert(1308);
		
		if(spanTime.Length > 1)
		{
			L_RemainTime.color = new Color(1, 0.9372549f, 0.5921569f);
			L_RemainTime.text = string.Format(convertStr1, spanTime[0]) + string.Format(convertStr2, spanTime[1]);
		}else{
			L_RemainTime.color = new Color(1, 0f, 0f);
			L_RemainTime.text = string.Format(convertStr2, spanTime[0]);
		}
	}
	
	public void ClickButton()
	{
		SOUND.Instance.play(SOUNDIDX.Coin1, false);
		
		MainHomeSocketProcess.Instance.Req_GiftDelete(idx);
	}

	
	public void ItemDelete()
	{		
		GetComponent<Animator>().enabled = true;
	}
	
	public void StartLightMove()
	{
		GiftBoxManager.Instance.RemoveItem(idx);
	}
	
	public void AnimaionEnd()
	{
		StopCoroutine("CheckRemainTime");	
		GetComponent<Animator>().enabled = false;
	}	
	
}
