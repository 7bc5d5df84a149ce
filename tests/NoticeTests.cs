// The event notices of 9051: EventNotiManager.SetEventNoti makes a row per notice with the badge that its
// Highlight asks for, and opens the notices marked ACT 1 in EventNotiPopup, one at a time in list order.
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class NoticeTests
{
	static stNotice Notice(int index, int act, int kind, int highlight)
	{
		return new stNotice { Index = index, ACT = act, Kind = kind, Highlight = highlight, TitleEN = "title " + index,
			DescEN = "desc " + index, URLEN = "file:///nonexistent/notice" + index + ".png" };
	}

	[Fact]
	public void NoticeListGivesRowsBadgesAndPopups()
	{
		gPTBuffer.stMyInfo.szLANG = "En";

		var popupGo = new GameObject("EventNotiPopup");
		var popup = popupGo.AddComponent<EventNotiPopup>();
		popup.Edge = Child<Animator>(popupGo, "Edge").gameObject;
		popup.S_Blind = Child<UISprite>(popupGo, "S_Blind");
		popup.T_mainImg = Child<UITexture>(popupGo, "T_mainImg");
		popup.S_Blind.gameObject.SetActive(false);

		var root = new GameObject("EventNotiManager");
		var manager = root.AddComponent<EventNotiManager>();
		manager.Grid = Child<UIGrid>(root, "Grid");
		manager.ScrollView = Child<UIScrollView>(root, "ScrollView");
		var row = new GameObject("Item");
		var item = row.AddComponent<eventNitoItem>();
		item.L_Title = Child<UILabel>(row, "L_Title");
		item.L_Content = Child<UILabel>(row, "L_Content");
		item.S_Highlight = Child<UISprite>(row, "S_Highlight");
		manager.Item = row;

		var list = new SerializableList<stNotice> { Notice(1, 0, 2, 0), Notice(2, 1, 1, 1), Notice(3, 0, 1, 2), Notice(4, 1, 1, 3) };
		manager.SetEventNoti(list);

		var rows = manager.m_EventNoticeItemObj.Select(o => o.GetComponent<eventNitoItem>()).ToArray();
		Assert.Equal(new[] { 1, 2, 3, 4 }, rows.Select(r => r.getIndex()).ToArray());
		Assert.Equal(new[] { "title 1", "title 2", "title 3", "title 4" }, rows.Select(r => r.L_Title.text).ToArray());
		Assert.Equal("desc 3", rows[2].L_Content.text);
		Assert.Equal(new[] { false, true, true, true }, rows.Select(r => r.S_Highlight.gameObject.activeSelf).ToArray());
		Assert.Equal(new[] { "mh_event_new", "mh_event_maintenance", "mh_event_time" }, rows.Skip(1).Select(r => r.S_Highlight.spriteName).ToArray());

		// The first notice marked ACT 1 is open; the second waits until the next ShowPopupList.
		Assert.True(popup.S_Blind.gameObject.activeSelf);
		Assert.Equal(2, popup.Index);
		manager.ShowPopupList();
		Assert.Equal(4, popup.Index);
		Assert.Equal("file:///nonexistent/notice4.png", popup.URL);
	}
}
