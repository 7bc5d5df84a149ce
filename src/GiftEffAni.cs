/*
 * Animates a reward flying to a target and credits it. SetItem must be called first to supply the
 * target and the gift list. AniMoveStart tweens the object there over one second. EndAni adds
 * money and cash to the player's info, refreshes the home interface and destroys the effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftEffAni : MonoBehaviour {
	GameObject target;
	List<stGift> giftList;
	
	public void SetItem(GameObject obj, List<stGift> list)
	{
		target = obj;
		giftList = list;
	}
	
	public void AniMoveStart()
	{
		// X and Y are tweened separately with different easings, so the path curves instead of
		// running straight.
		LeanTween.moveY(gameObject, target.transform.position.y, 1).setEaseOutQuad();
		LeanTween.moveX(gameObject, target.transform.position.x, 1).setEaseOutCirc();
	}
	
	public void EndAni()
	{
		// 해당 캐시와 돈을 추가한다.
		for(int i = 0; i < giftList.Count; i++)
		{
			if(giftList[i].itemKind == (int)ITEM_KIND.ITEM_MONEY)			// 소지금지급
			{	
				gPTBuffer.stMyInfo.nMONEY += giftList[i].itemValue;				
			}else if(giftList[i].itemKind == (int)ITEM_KIND.ITEM_CASH){		// 캐시지급				
				gPTBuffer.stMyInfo.nCASH += giftList[i].itemValue;
			}else{															// 아이템 지급
			}
		}
		MainHomeInterface_New.Instance.UpdateMainHomeInterface();
		NGUITools.Destroy(gameObject);
	}
}
