/*
 * Handles the chat box: submitted text is stripped of symbols and slang-filtered, then sent as an
 * S_CHEAT packet when it exactly equals "jokbo 0" to "jokbo 5", or as a chat message otherwise,
 * with the handler picked by gPTBuffer.GAMECODE. AddChatList appends lines to textList and then
 * clears the current game's chatList. Start caches mInput, so ChatInit and OnSubmit depend on
 * Start having run first.
 */
using UnityEngine;

public class C_ChatInput : MonoBehaviour
{
	public UITextList textList;

	UIInput mInput;

	void Start ()
	{
		mInput = GetComponent<UIInput>();
		mInput.label.maxLineCount = 1;
	}

	public void ChatInit(){
		textList.Clear ();
		mInput.value = string.Empty;
	}

	public void AddChatList(System.Collections.Generic.List<string> l_str){
		for(int p=0;p<l_str.Count;p++){
			textList.Add (l_str[p]);
		}

		switch(gPTBuffer.GAMECODE){
		case gPTBuffer.GAME_TYPE.CAPSASUSUN:
			C_GameMain.Instance.chatList.Clear ();
			break;
		default:
			Panel_Chat.Instance.chatList.Clear ();
			break;
		}
	}

	public void OnSubmit(){
		if ( textList != null ){
			string text = NGUIText.StripSymbols(mInput.value);

			if (!string.IsNullOrEmpty(text))
			{
				text = CSlangFilter.Instance.filterSlang(text);
				switch (gPTBuffer.GAMECODE)
				{
				case gPTBuffer.GAME_TYPE.CAPSASUSUN:
					if(text.Equals("jokbo 0") || text.Equals("jokbo 1") || text.Equals("jokbo 2")
					   || text.Equals("jokbo 3") || text.Equals("jokbo 4") || text.Equals("jokbo 5")){
						CS.S_CHEAT _data = new CS.S_CHEAT ();
						_data.szCheat = text;
						_data.send();
					}else{
						C_GameMain.Instance.chat_( text );		
					}
					break;
				default:
					if(text.Equals("jokbo 0") || text.Equals("jokbo 1") || text.Equals("jokbo 2")
					   || text.Equals("jokbo 3") || text.Equals("jokbo 4") || text.Equals("jokbo 5")){
						S_CHEAT _data = new S_CHEAT ();
						_data.szCheat = text;
						_data.send();
					}else{
						GameFunction.req_ChatMsg(text);
					}
					break;
				}
				// Reached only for non-empty text, so input that is all symbols stays in the field
				// unsent.
				mInput.value = string.Empty;
				mInput.isSelected = false;
			}
		}
	}
}
