// The event notices of 9051: EventNotiManager.SetEventNoti makes a row per notice with the badge that its
// Highlight asks for, and opens the notices marked ACT 1 in EventNotiPopup, one at a time in list order: closing
// one ends its close clip, which opens the next. A later list's refresh puts each notice on its own row.
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class NoticeTests
{
	static string Image(int index) => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "notice" + index + ".png");

	static stNotice Notice(int index, int act, int kind, int highlight)
	{
		return new stNotice { Index = index, ACT = act, Kind = kind, Highlight = highlight, TitleEN = "title " + index,
			DescEN = "desc " + index, URLEN = "file://" + Image(index) };
	}

	[Fact]
	public void NoticeListGivesRowsBadgesAndPopups()
	{
		foreach (int i in new[] { 2, 4 }) System.IO.File.WriteAllBytes(Image(i), new byte[] { 137, 80, 78, 71 });
		using Loopback server = MainHome();
		gPTBuffer.stMyInfo.szLANG = "En";
		EventNotiManager manager = EventNotiManager.Instance;
		EventNotiPopup popup = EventNotiPopup.Instance;

		var list = new SerializableList<stNotice> { Notice(1, 0, 2, 0), Notice(2, 1, 1, 1), Notice(3, 0, 1, 2), Notice(4, 1, 1, 3) };
		manager.SetEventNoti(list);
		Step(0.1f);

		var rows = manager.m_EventNoticeItemObj.Select(o => o.GetComponent<eventNitoItem>()).ToArray();
		Assert.Equal(new[] { 1, 2, 3, 4 }, rows.Select(r => r.getIndex()).ToArray());
		Assert.Equal(new[] { "title 1", "title 2", "title 3", "title 4" }, rows.Select(r => r.L_Title.text).ToArray());
		Assert.Equal("desc 3", rows[2].L_Content.text);
		Assert.Equal(new[] { false, true, true, true }, rows.Select(r => r.S_Highlight.gameObject.activeSelf).ToArray());
		Assert.Equal(new[] { "mh_event_new", "mh_event_maintenance", "mh_event_time" }, rows.Skip(1).Select(r => r.S_Highlight.spriteName).ToArray());

		// The first notice marked ACT 1 is open; closing it opens the second, closing that leaves none. Each is closed
		// once its image has come (the file is read in the background).
		void Loaded() { for (int n = 0; n < 200 && popup.T_mainImg.mainTexture == null; n++) { System.Threading.Thread.Sleep(10); Step(0.02f); } }
		Assert.True(popup.S_Blind.gameObject.activeSelf);
		Assert.Equal(2, popup.Index);
		Loaded();
		popup.ClosePopup();
		Step(0.5f);
		Assert.Equal(4, popup.Index);
		Assert.True(popup.S_Blind.gameObject.activeSelf);
		Assert.Equal("file://" + Image(4), popup.URL);
		Loaded();
		popup.ClosePopup();
		Step(0.5f);
		Assert.False(popup.S_Blind.gameObject.activeSelf);
		Assert.Null(popup.T_mainImg.mainTexture);

		// An update drops the first notice and retitles the third; the refresh that the options' save asks for puts
		// each notice on its own row.
		stNotice retitled = Notice(3, 0, 1, 2);
		retitled.TitleEN = "title 3b";
		manager.SetEventNoti(new SerializableList<stNotice> { Notice(2, 0, 1, 1), retitled, Notice(4, 0, 1, 3) });
		Step(0.1f);
		manager.SetEventNoticeRefresh();
		var live = manager.Grid.GetComponentsInChildren<eventNitoItem>();
		Assert.Equal(new[] { "title 2", "title 3b", "title 4" }, live.OrderBy(r => r.getIndex()).Select(r => r.L_Title.text).ToArray());
	}
}
