using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Keeps the event notice list in step with the server list and queues popups for new entries.
/// </summary>
public class EventNotiManager : MonoBehaviour
{
	public static EventNotiManager Instance;

	public UIScrollView ScrollView;
	public UIGrid Grid;
	public GameObject Item;
	
	// 서버에서 내려받은 리스트 아이템
	List<GameObject> l_eventnoti = new List<GameObject>();
	SerializableList<stNotice> eventNotiList = new SerializableList<stNotice>();

	[HideInInspector]
	public List<GameObject>	m_EventNoticeItemObj = new List<GameObject>();
	SerializableList<stNotice> showPopupList = new SerializableList<stNotice>();

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{ 
	}

	// 서버에서 이벤트 리스트를 갱신하였을때 
	public void SetEventNoti(SerializableList<stNotice> noticeList)
	{
		// The old list is cleared before the new one replaces it, so if the same list object is
		// passed in again it arrives empty.
		if(eventNotiList != null)
			eventNotiList.Clear();
		eventNotiList = noticeList;

		// 리스트 갱신
		if(eventNotiList == null || eventNotiList.Count == 0)
		{
			NGUITools.DestroyChildren(Grid.gameObject.transform);
			l_eventnoti.Clear();
		}
		else
		{
			// 중복되지 않는 인덱스가 발견되면 해당 활동을 지운다.
			int i = 0;
			// The index only moves on when nothing was removed, because removal shifts the next
			// item into slot i.
			while(i < l_eventnoti.Count)
			{
				if( CheckDelList(eventNotiList, l_eventnoti[i].GetComponent<eventNitoItem>().getIndex()) == false )
				{
					NGUITools.Destroy(l_eventnoti[i]);
					l_eventnoti.Remove(l_eventnoti[i]);
				}
				else
					i++;
			}

			// 새로운 인덱스들을 검색해서 UI에 추가한다.
			List<GameObject> vAdd = new List<GameObject>();
			for ( i = 0; i < eventNotiList.Count; i++ )
			{
				// Only notices with an index not already in the grid get a new item, so existing
				// items keep their state.
				if ( CheckAddList(l_eventnoti, eventNotiList[i].Index) == false )
				{
					stNotice item = eventNotiList[i];

					GameObject addEventNoti = NGUITools.AddChild(Grid.gameObject, Item);
					eventNitoItem eItem = addEventNoti.GetComponent<eventNitoItem>();
					eItem.UpdateUI(item);
				
					vAdd.Add(addEventNoti);
					// New items are appended here but this list is never pruned on removal.
					m_EventNoticeItemObj.Add( addEventNoti );

					// 팝업 리스트에 추가
					if(eventNotiList[i].ACT == 1)
					{
						AddPopupList(eventNotiList[i]);
					}
				}
			}

			// 새로 추가된 아이템만 리스트에 추가
			for ( i=0; i<vAdd.Count; i++ )
			{
				l_eventnoti.Add(vAdd[i]);
			}

			vAdd.Clear();
		}

		// The grid and scroll view are reset after every update, even when nothing changed.
		Grid.Reposition();
		ScrollView.GetComponent<UIScrollView>().ResetPosition();

		// 팝업창 출력 시도
		ShowPopupList();
	}

	// 팝업창 출력
	public void AddPopupList(stNotice itemData)
	{
		showPopupList.Add(itemData);
	}
	
	// 팝업리스트 출력
	public void ShowPopupList()
	{
		// Any open popup is closed before the next queued one opens.
		if( EventNotiPopup.Instance != null )
		{
			EventNotiPopup.Instance.ClosePopup();
		}

		if(showPopupList.Count > 0 && EventNotiPopup.Instance != null)
		{
			// Kinds other than 0 and 1 are dropped from the queue without showing.
			if(showPopupList[0].Kind == 0 || showPopupList[0].Kind == 1)
				EventNotiPopup.Instance.ShowENPopup(showPopupList[0]);
			showPopupList.Remove(showPopupList[0]);
		}
	}
	
	// 새로 받은 리스트중 삭제된 것이 있는지 검색
	bool CheckDelList(List<stNotice> fList, int idx )
	{
		for ( int i=0; i<fList.Count; i++ )
		{
			if ( idx == fList[i].Index )
			{
				return true;
			}
		}
		
		return false;
	}
	
	// 새로 받은 리스트중 추가된 것이 있는지 검색
	bool CheckAddList(List<GameObject> fList, int idx )
	{
		for ( int i=0; i<fList.Count; i++ )
		{
			if ( fList[i].GetComponent<eventNitoItem>().getIndex() == idx )
			{
				return true;
			}
		}
		
		return false;
	}

	public void SetEventNoticeRefresh()
	{
		// Refreshes each live item with the notice that has the same index.
		for(int i=0; i < l_eventnoti.Count; i++)
		{
			eventNitoItem eItem = l_eventnoti[i].GetComponent<eventNitoItem>();
			for(int j=0; j < eventNotiList.Count; j++)
			{
				if(eventNotiList[j].Index == eItem.getIndex())
					eItem.UpdateUI(eventNotiList[j]);
			}
		}
	}
}
