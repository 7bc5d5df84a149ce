/*
 * Holds one emoticon button's number, shows the sprite named after it, and forwards clicks to
 * whichever emoticon panel matches the current game type.
 */
using UnityEngine;

public class P_EmoticonItem : MonoBehaviour {

    int index;  // 이모티콘 고유번호
    public UISprite S_Icon;

    void Start () {
		
	}

    public int getIndex()
    {
        return index;
    }

    public void SetItem(EmoticonDATA data)
    {
        S_Icon = this.gameObject.GetComponent<UISprite>();
        index = data.Index;
        // For example, index 111 shows the sprite "em_111".
        S_Icon.spriteName = "em_" + index;
    }

    public void OnClickEmoticon()
    {
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.CAPSASUSUN)
            P_Emoticon_Capsa.Instance.OnClickEmoticon(index);
        else
            P_Emoticon.Instance.OnClickEmoticon(index);
    }
}
