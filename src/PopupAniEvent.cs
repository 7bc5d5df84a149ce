/*
 * Private methods with no callers in this class, so they run only by name, such as from animation
 * events. Each forwards a popup animation step to its manager.
 */
using UnityEngine;

public class PopupAniEvent : MonoBehaviour
{
	private void ShopPopupCloseEnd()
	{
		ShopManager.Instance.ShopActiveOff();
	}

	private void All_Edge_MoveAniStart()
	{
		GiftBoxManager.Instance.RemoveAllAni();
	}

	private void All_Edge_End()
	{
		GiftBoxManager.Instance.ClosePopup();
	}

	private void Popup_End()
	{
		MainHomePopupManager.Instance.ClosePopupAniEnd();
	}
	
	private void Write_Popup_End()
	{
	}

	private void EventNotiPopup_End()
	{
		EventNotiPopup.Instance.EndPopup();
		EventNotiManager.Instance.ShowPopupList();
	}
}
