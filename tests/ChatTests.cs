// Table chat: CSlangFilter masks the words of Resources/Slang, and C_ChatInput.OnSubmit sends the
// filtered line (S_SESSIONCHATMSG 3520) and nothing for a line of only markup.
using UnityEngine;
using Xunit;

public class ChatTests
{
	static CSlangFilter Filter()
	{
		return CSlangFilter.Instance != null ? CSlangFilter.Instance : new GameObject("CSlangFilter").AddComponent<CSlangFilter>();
	}

	[Fact]
	public void SlangFilterMasksAListedWordWhereverItStandsAndLeavesACleanLineAlone()
	{
		CSlangFilter filter = Filter();

		Assert.Equal("OOOO you", filter.filterSlang("damn you"));
		Assert.Equal("you OOOO fool", filter.filterSlang("you damn fool"));
		Assert.Equal("what an OOOOO", filter.filterSlang("what an idiot"));
		Assert.Equal("have a nice game", filter.filterSlang("have a nice game"));
	}

	[Fact]
	public void ChatInputSendsTheFilteredLineAndNothingForOnlyMarkup()
	{
		Filter();
		using (Loopback server = new Loopback())
		{
			gPTBuffer.GAMECODE = gPTBuffer.GAME_TYPE.BADUKI;
			var go = new GameObject("Chat_Input");
			var input = go.AddComponent<UIInput>();
			var label = new GameObject("label");
			label.transform.parent = go.transform;
			input.label = label.AddComponent<UILabel>();
			var chat = go.AddComponent<C_ChatInput>();
			chat.textList = new GameObject("textList").AddComponent<UITextList>();
			Engine.Step(1f / 60f);              // Start finds the input

			input.value = "[ff0000][-]";
			chat.OnSubmit();
			Assert.Equal("[ff0000][-]", input.value);   // nothing sent, the field keeps its text

			input.value = "you damn fool";
			chat.OnSubmit();
			Assert.Equal(string.Empty, input.value);

			// The first packet on the wire is the filtered line.
			Assert.True(GameSocket.ReadFrame(server.Stream, out int id, out ByteBuffer[] body));
			Assert.Equal((int)PK.S_SESSIONCHATMSG, id);
			Assert.Equal("you OOOO fool", PKMAKER.get_String(body));
		}
	}
}
