/*
 * Binds one event notice to a list row. UpdateUI copies the notice fields, picks the title,
 * description and URL for the player's language, and shows a highlight sprite. ClickItem either
 * queues the notice as a popup through EventNotiManager or opens its URL.
 */
using UnityEngine;

public class eventNitoItem : MonoBehaviour
{
	[HideInInspector]
	public int Index;
	[HideInInspector]
	public string Title;
	[HideInInspector]
	public string Desc;
	[HideInInspector]
	public int Kind;
	[HideInInspector]
	public int Highlight;
	[HideInInspector]
	public string URL;

	stNotice stItemData;

	public UILabel	L_Title;
	public UILabel	L_Content;
	public UISprite	S_Highlight;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	public int getIndex()
	{
		return Index;
	}

	public void UpdateUI(stNotice itemData)
	{
		stItemData = itemData;
		Index = itemData.Index;
		Highlight = itemData.Highlight;
		Kind = itemData.Kind;
		if(gPTBuffer.stMyInfo.szLANG == "En")
		{
			Title = itemData.TitleEN;
			Desc = itemData.DescEN;
			URL = itemData.URLEN;
		}
		else if(gPTBuffer.stMyInfo.szLANG == "Id")
		{
			Title = itemData.TitleID;
			Desc = itemData.DescID;
			URL = itemData.URLID;
		}

		L_Title.text = Title;
		L_Content.text = Desc;
	
		// Highlight 0 hides the badge, while 1 and 2 pick their own sprites. Any other value shows
		// the time badge.
		if(Highlight == 0)
		{
			S_Highlight.gameObject.SetActive(false);
		}
		else if(Highlight == 1)
		{
			S_Highlight.gameObject.SetActive(true);
			S_Highlight.spriteName = "mh_event_new";
		}
		else if(Highlight == 2)
		{
			S_Highlight.gameObject.SetActive(true);
			S_Highlight.spriteName = "mh_event_maintenance";
		}
		else
		{
			S_Highlight.gameObject.SetActive(true);
			S_Highlight.spriteName = "mh_event_time";
		}
	}

	public void ClickItem()
	{
		// Kind 1 re-queues the stored notice, and ShowPopupList shows it at once.
		if(Kind == 1)
		{
			EventNotiManager.Instance.AddPopupList(stItemData);
			EventNotiManager.Instance.ShowPopupList();
		}
		else if(Kind == 2)
		{
			// Android opens the URL through JavaCallTest, and iOS does nothing here. Any other
			// device uses Application.OpenURL.
			if(gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_Android) // ANDROID
			{
				JavaCallTest.Instance.JavaOpenWeb(URL);
			}
			else if(gPTBuffer.deviceType != (int)DEVICE_TYPE.kDeviceType_IOS)
			{
				Application.OpenURL(URL);
			}
		}
	}
}
