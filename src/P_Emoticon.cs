/*
 * Builds pages of emoticon buttons from the loaded emoticon table and slides an edge panel in and
 * out through an Animator flag. Initalilze clears old pages, fills each page with items whose keys
 * count up from 111, and places them on a three-column layout. Each item's click comes back
 * through OnClickEmoticon, which sends one request and then blocks further sends until
 * UnlockEmoticon is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class P_Emoticon : MonoBehaviour {
    public static P_Emoticon Instance;

    public GameObject S_ImageBG;
    string priID;

    public Animator Edge;

    private void Awake()
    {
        Instance = this;
    }

    void Start ()
    {
        Initalilze();
    }
    

    // ========================

    public class Icon
    {
        public UISprite m_Icon;
        public int index;
    }

    bool emoticonAction = true;

    LBtEmo[] emoBtn4x5 = new LBtEmo[20];
    public List<Icon> m_IconList = new List<Icon>();

    public UIScrollView     m_ScrollView;
    public UIGrid           m_PanGrid;

    public GameObject       pageItem;
    public GameObject       m_pfEmoticon;

    public void Initalilze()
    {
        NGUITools.DestroyChildren(m_PanGrid.gameObject.transform);

        int emoticonCount = AssetBundleManager.Instance.json_emoticon.Count;

        // Dividing the total by itself gives one page and a zero remainder, so with 20 entries
        // count is 1, lastCount is 0 and the single page holds all 20.
        int count       = AssetBundleManager.Instance.json_emoticon.Count / emoticonCount;
        int lastCount   = AssetBundleManager.Instance.json_emoticon.Count % emoticonCount;
        if (lastCount != 0)
            count += 1;

        // Page당 Count 체크하는 곳
        int[] pageCount = new int[count];
        for (int i = 0; i < pageCount.Length; i++)
        {
            if (i == pageCount.Length - 1)
            {
                pageCount[i] = AssetBundleManager.Instance.json_emoticon.Count;
                if (lastCount != 0)
                    pageCount[i] = lastCount;
            }
            else
                pageCount[i] = AssetBundleManager.Instance.json_emoticon.Count;
        }
        
        // Entries are looked up by string key, starting at "111" and rising by one per item, so
        // each slot needs a table key in that consecutive run.
        int emotiIdx = 111;
        for (int i = 0; i < count; i++)
        {
            GameObject panel = NGUITools.AddChild(m_PanGrid.gameObject, pageItem);

            for (int j = 0; j < pageCount[i]; j++)
            {
                EmoticonDATA data = AssetBundleManager.Instance.json_emoticon[emotiIdx.ToString()];
                GameObject obj = null;

                obj = NGUITools.AddChild(panel, m_pfEmoticon);
                obj.GetComponent<P_EmoticonItem>().SetItem(data);

                // Items sit in columns at x -160, 0 and 160, with rows 160 apart going down. For j
                // = 4 the offset is (0, 0), and for j = 7 it is (0, -160).
                float tempX = -160.0f + (160 * (j % 3));
                float tempY = 160.0f + (-160.0f * (int)(j / 3));

                obj.transform.localPosition = new Vector3(obj.transform.localPosition.x + tempX, obj.transform.localPosition.y + tempY, -5);

                emotiIdx++;
            }
        }
        m_PanGrid.Reposition();
    }

    public void OnShow()
    {
        // Which chat panel gets closed depends on the game type, and the edge animation opens
        // afterwards in both cases.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.CAPSASUSUN)
            C_GameMain.Instance.Close_Chatbox_Big();
        else
            Panel_Chat.Instance.OnClose();

        Edge.SetBool("on", true);
    }

    public void OnClose()
    {
        Edge.SetBool("on", false);
    }

    public void OnClickEmoticon( int idx)
    {
        // emoticonAction drops to false after one send, so later clicks do nothing until
        // UnlockEmoticon sets it back.
        if (emoticonAction == true)
        {
            // npc Emoticon와 겹침
            GameFunction.req_Emoticon(idx);

            // 이모티콘 출력 중지
            emoticonAction = false;

            OnClose();
        }
    }

    public void UnlockEmoticon()
    {
        emoticonAction = true;
    }
}
