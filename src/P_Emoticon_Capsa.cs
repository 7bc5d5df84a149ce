/*
 * Provides the same page building, open and close, and one-send lock as P_Emoticon, as a separate
 * singleton that P_EmoticonItem calls when the game code is CAPSASUSUN. Initalilze wipes the page
 * grid and places one item per table entry, starting at key 111, on a three-column layout.
 * OnClickEmoticon sends the chosen number once, then closes the edge panel and blocks further
 * sends until UnlockEmoticon runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class P_Emoticon_Capsa : MonoBehaviour {
    public static P_Emoticon_Capsa Instance;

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
        // Old pages are destroyed first, so calling Initalilze again rebuilds the pages instead of
        // stacking duplicates.
        NGUITools.DestroyChildren(m_PanGrid.gameObject.transform);

        int emoticonCount = AssetBundleManager.Instance.json_emoticon.Count;

        // With the table's own count as the divisor, count comes out as 1 and lastCount as 0, so
        // pageCount holds one entry equal to the total.
        int count = AssetBundleManager.Instance.json_emoticon.Count / emoticonCount;
        int lastCount = AssetBundleManager.Instance.json_emoticon.Count % emoticonCount;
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

                float tempX = -160.0f + (160 * (j % 3));
                // The row offset drops by 160 for every three items: j = 0 to 2 sit at y 160, j =
                // 3 to 5 at y 0, and j = 6 to 8 at y -160.
                float tempY = 160.0f + (-160.0f * (int)(j / 3));

                // The offset is added to the prefab's own local position, and z is set to -5.
                obj.transform.localPosition = new Vector3(obj.transform.localPosition.x + tempX, obj.transform.localPosition.y + tempY, -5);

                emotiIdx++;
            }
        }
        m_PanGrid.Reposition();
    }

    public void OnShow()
    {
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
