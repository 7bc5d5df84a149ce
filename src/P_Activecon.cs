/*
 * Builds a nested set of icon slots and emoticon choices under a scroll view once at start, then
 * keeps the whole panel hidden until OnShow activates it. OnShow and OnClose only toggle the
 * panel's GameObject.
 */
using UnityEngine;

public class P_Activecon : MonoBehaviour
{
    public static P_Activecon Instance;

    public UITexture m_IconTexture;
    public UISprite m_LevelIcon;
    public UILabel m_Level;
    public UILabel m_Money;

    public UIScrollView m_Scrollview;
    public UIGrid m_PanGrid;
    public UIGrid m_IconPanGrid;
    public UIGrid m_Grid;
    public UIGrid m_EmoIconSelectGrid;
    public UISprite m_IconSprite;
    public GameObject m_EmoIconSelect;

    /// <summary>
    /// Instance is set in Awake, which has already run by the time Start hides the panel, so the
    /// static reference exists while the panel is inactive.
    /// </summary>
    void Awake ()
    {
        Instance = this;        
    }

    void Start ()
    {
        Initialize();
        // Initialize runs while the object is still active, and hiding comes after it, so all
        // clones exist before the first OnShow.
        EnableWindow(false);
    }

    public void Initialize()
    {
        GameObject mainObj = NGUITools.AddChild(m_Scrollview.gameObject, m_PanGrid.gameObject);
        mainObj.transform.localPosition = new Vector3(-320, 180, 0);
        
        // Three icon panels, each holding three grids of four icon sprites, give 3 × 3 × 4 = 36
        // icon clones in total.
        for (int i = 0; i < 3; ++i)
        {
            GameObject obj = NGUITools.AddChild(mainObj, m_IconPanGrid.gameObject);

            for (int y = 0; y < 3; ++y)
            {
                GameObject obj_grid;
                obj_grid = NGUITools.AddChild(obj, m_Grid.gameObject);

                for (int i2 = 0; i2 < 4; ++i2)
                {
                    GameObject obj_icon;
                    obj_icon = NGUITools.AddChild(obj_grid, m_IconSprite.gameObject);
                }
                m_Grid.Reposition();
            }
            m_IconPanGrid.Reposition();
        }
        m_PanGrid.Reposition();

        // EmoticonIcon
        for (int i = 0; i < 10; ++i)
        {
            // Ten selection entries are cloned into the emoticon select grid, and the Reposition
            // call below lays them out.
            NGUITools.AddChild(m_EmoIconSelectGrid.gameObject, m_EmoIconSelect);
        }
        m_EmoIconSelectGrid.Reposition();
    }
	
    public void EnableWindow(bool onOff)
    {
        gameObject.SetActive(onOff);
    }

    public void OnShow()
    {
        EnableWindow(true);
    }

    public void OnClose()
    {
        EnableWindow(false);
    }
}
