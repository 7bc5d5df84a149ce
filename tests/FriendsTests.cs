// The friends popup's list diffing: FriendsManager.RequestListResult with a new sent-request list from the
// server keeps the rows whose id is still there (CheckDelFriendList), adds rows only for new ids
// (CheckAddFriendList) and shows the empty warning once the list is empty.
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class FriendsTests
{
	static FriendsManager Friends()
	{
		if (FBManager.Instance == null) new GameObject("FBManager").AddComponent<FBManager>();   // default pictures of the rows

		// Kept inactive: its Awake fills the reward texts from the downloaded tables.
		var root = new GameObject("Friends");
		root.SetActive(false);
		var fm = root.AddComponent<FriendsManager>();
		fm.F_Sent_ScrollView = Child(root, "scroll").AddComponent<UIScrollView>();
		fm.F_Sent_Grid = Child(root, "grid").AddComponent<UIGrid>();
		fm.L_SentCount = Child(root, "count").AddComponent<UILabel>();
		fm.L_Sent = Child(root, "warning");

		// The sent-request row that the list clones.
		var row = new GameObject("row");
		var item = row.AddComponent<SentFriendItem>();
		item.T_Img = Child(row, "img").AddComponent<UITexture>();
		item.L_Level = Child(row, "level").AddComponent<UILabel>();
		item.L_Nick = Child(row, "nick").AddComponent<UILabel>();
		item.L_Chip = Child(row, "chip").AddComponent<UILabel>();
		fm.F_SentItem = row;
		return fm;
	}

	static R_GET_FRIENDLIST Sent(params string[] ids)
	{
		var w = new ByteBuffer();
		PKMAKER.make_Byte(w, 0);                   // status 0: sent requests
		var l = new SerializableList<stFriend>();
		foreach (string id in ids)
		{
			var f = new stFriend();
			f.id = id; f.nick = "nick " + id; f.facebookID = string.Empty; f.level = 3; f.chip = 1000;
			l.Add(f);
		}
		l.get(w);
		return new R_GET_FRIENDLIST(new[] { w });
	}

	static GameObject[] Rows(FriendsManager fm) =>
		Enumerable.Range(0, fm.F_Sent_Grid.transform.childCount).Select(i => fm.F_Sent_Grid.transform.GetChild(i).gameObject).ToArray();

	static string[] Ids(FriendsManager fm) => Rows(fm).Select(r => r.GetComponent<SentFriendItem>().getId()).OrderBy(x => x).ToArray();

	[Fact]
	public void SentListRowsFollowEachNewListFromTheServer()
	{
		FriendsManager fm = Friends();

		fm.RequestListResult(Sent("a", "b", "c"));
		Assert.Equal(new[] { "a", "b", "c" }, Ids(fm));
		Assert.Equal("3", fm.L_SentCount.text);
		GameObject rowB = Rows(fm).Single(r => r.GetComponent<SentFriendItem>().getId() == "b");

		// "a" withdrawn, "d" new: a's row goes, b and c keep their rows, one row is made for d.
		fm.RequestListResult(Sent("b", "c", "d"));
		Assert.Equal(new[] { "b", "c", "d" }, Ids(fm));
		Assert.Contains(rowB, Rows(fm));
		Assert.Equal("nick d", Rows(fm).Single(r => r.GetComponent<SentFriendItem>().getId() == "d").GetComponent<SentFriendItem>().L_Nick.text);
		Assert.False(fm.L_Sent.activeSelf);

		// The same list again changes nothing.
		fm.RequestListResult(Sent("b", "c", "d"));
		Assert.Equal(3, Rows(fm).Length);

		fm.RequestListResult(Sent());
		Assert.Empty(Rows(fm));
		Assert.True(fm.L_Sent.activeSelf);
		Assert.Equal("0", fm.L_SentCount.text);
	}
}
