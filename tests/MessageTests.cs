// Writing a message: WriteMessagePopup.getMessage sends nothing without a recipient or without text (and says which is
// missing), and with both sends the text to the friends picked in the list (9025), not to those ticked in a cancelled
// pick; an inbox reply that comes after the sent tab was picked keeps the inbox's rows.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class MessageTests
{
	[Fact]
	public void AMessageGoesOnlyWithRecipientsAndTextToThePickedFriends()
	{
		using (Loopback server = MainHome())
		{
			gPTBuffer.f_MyList = new SerializableList<stFriend>();
			foreach (string nick in new[] { "Amy", "Budi", "Citra" })
				gPTBuffer.f_MyList.Add(new stFriend { id = nick.ToLower(), nick = nick, facebookID = string.Empty });
			WriteMessagePopup write = WriteMessagePopup.Instance;
			Common_Popup popup = Common_Popup.Instance;
			write.ShowPopup(string.Empty);

			write.I_Message.value = "See you at the table";
			write.getMessage();
			Assert.Equal(GameSceneManager.Instance.LanguageConvert(1420), popup.L_Msg.text);   // no recipient

			write.Selectfriend();
			var rows = write.Friend_Grid.GetComponentsInChildren<WriteFriendItem>();
			rows.Single(r => r.L_UserNick.text == "Amy").PressItem();
			rows.Single(r => r.L_UserNick.text == "Citra").PressItem();
			write.ClickFriendOk();
			Assert.Equal("Amy; Citra; ", write.L_Nick.text);

			write.I_Message.value = string.Empty;
			write.getMessage();
			Assert.Equal(GameSceneManager.Instance.LanguageConvert(1422), popup.L_Msg.text);   // no text

			// Ticking Budi and then cancelling the picker leaves the recipients as they were.
			write.Selectfriend();
			write.Friend_Grid.GetComponentsInChildren<WriteFriendItem>().Single(r => r.L_UserNick.text == "Budi").PressItem();
			write.ClickFriendCancel();

			write.I_Message.value = "See you at the table";
			write.getMessage();
			ByteBuffer[] req = server.Next((int)CSBaccarat.INSIDEPROTOCOL.PTCL_SENDMESSAGE_REQ);   // the first one sent
			var nicks = new List<string>();
			SerializeUtil.setString(nicks, req);
			Assert.Equal(new[] { "Amy", "Citra" }, nicks);
			Assert.Equal("See you at the table", PKMAKER.get_String(req));
		}
	}

	// The inbox's reply can come after the sent tab was picked: the inbox rows it already has are matched as inbox rows.
	[Fact]
	public void AnInboxReplyAfterSwitchingToTheSentTabKeepsItsRows()
	{
		using (Loopback server = MainHome())
		{
			gPTBuffer.f_MyList = new SerializableList<stFriend>();
			MainHomePopupManager.Instance.ClickMessagePopup();
			Step(0.5f);
			MessageManager box = MessageManager.Instance;
			SerializableList<stMessage> Inbox()   // each reply is a list of its own
			{
				var inbox = new SerializableList<stMessage>();
				inbox.Add(new stMessage { idx = 7, id = "amy", nick = "Amy", facebookid = string.Empty, message = "Hi", regdate = "today" });
				return inbox;
			}
			box.InboxUpdateInfo(Inbox());
			box.GetComponentsInChildren<UIToggle>(true).Single(t => t.name == "SendBox").value = true;
			box.InboxUpdateInfo(Inbox());
			Assert.Equal("Amy", box.InBox_Grid.GetComponentsInChildren<InBoxItem>(true).Single().L_Nick.text);
		}
	}
}
