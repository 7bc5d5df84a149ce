/*
 * Displays one channel-level row. UpdateUI stores the channel and picks the title text and colours
 * from nCHLV, and OnSelectedServer copies the stored level and channel number into gPTBuffer
 * before requesting entry. UpdateText relabels a row by its list position instead of its level.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainHomeChannelInfoItem_New : MonoBehaviour {
    
    /// <summary>
    /// Every row's Awake overwrites this, so it refers to the last row to wake.
    /// </summary>
    public static MainHomeChannelInfoItem_New Instance;

	public UISprite m_BG;
	public UILabel m_Title;
	public UILabel m_Count;

    public stCHANNEL m_MyChannelInfo;

    public List<GameObject> m_PlayerList = new List<GameObject>();
    
    private void Awake()
    {
        Instance = this;
    }


    void Start()
    {        
                
    }
	
	/// <summary>
	/// Uses the channel stored by the last UpdateUI, and both gPTBuffer fields are set before the
	/// request is sent.
	/// </summary>
	public void OnSelectedServer()
	{
	    gPTBuffer.Channel_Level = m_MyChannelInfo.nCHLV;
    	gPTBuffer.Channel_No = m_MyChannelInfo.nCHNO;        
	    MainHomeSocketProcess.Instance.Req_Into_ChannelKind();
    }

	public void UpdateText(int i)
	{
		// Only the title text and outline colours change here; the background keeps the colour
		// UpdateUI chose. Positions 1 and above share one outline colour.
		if(i == 0)
		{
			m_Title.text = GameSceneManager.Instance.LanguageConvert(1011);
			m_Title.effectColor = SetColor (0, 91, 114);
			m_Count.effectColor = SetColor (0, 91, 114);

		}
		else if (i == 1)
		{
			m_Title.text = GameSceneManager.Instance.LanguageConvert(1012);
			m_Title.effectColor = SetColor (27, 45, 109);
			m_Count.effectColor = SetColor (27, 45, 109);
		}
		else if (i == 2)
		{
			m_Title.text = GameSceneManager.Instance.LanguageConvert(1013);
			m_Title.effectColor = SetColor (27, 45, 109);
			m_Count.effectColor = SetColor (27, 45, 109);
		}
		else
		{
			m_Title.text = GameSceneManager.Instance.LanguageConvert(1014);
			m_Title.effectColor = SetColor (27, 45, 109);
			m_Count.effectColor = SetColor (27, 45, 109);
		}
	}
	
	// 채널 아이템 업데이트
	public void UpdateUI(stCHANNEL aChannel)
	{		
		m_MyChannelInfo = aChannel;


		m_Count.text = m_MyChannelInfo.nCURUSER.ToString();

		// Levels 1 and 101 get the same look, as do 2 and 102, and 3 and 103; any other level,
		// such as 0 or 4, falls to the last branch.
		if(m_MyChannelInfo.nCHLV == 101 || m_MyChannelInfo.nCHLV == 1)
		{
			m_Title.text = GameSceneManager.Instance.LanguageConvert(1011);
			m_Title.effectColor = SetColor (0, 91, 114);
			m_Count.effectColor = SetColor (0, 91, 114);
			m_BG.color = SetColor(0, 192, 255);
		}
		else if(m_MyChannelInfo.nCHLV == 102 || m_MyChannelInfo.nCHLV == 2)
		{
			m_Title.text = GameSceneManager.Instance.LanguageConvert(1012);
			m_Title.effectColor = SetColor (27, 45, 109);
			m_Count.effectColor = SetColor (27, 45, 109);
			m_BG.color = SetColor(56, 107, 255);
		}
		else if(m_MyChannelInfo.nCHLV == 103 || m_MyChannelInfo.nCHLV == 3)
		{
			m_Title.text = GameSceneManager.Instance.LanguageConvert(1013);
			m_Title.effectColor = SetColor (52, 30, 90);
			m_Count.effectColor = SetColor (52, 30, 90);
			m_BG.color = SetColor(148, 62, 255);
		}
		else
		{
			m_Title.text = GameSceneManager.Instance.LanguageConvert(1014);
			m_Title.effectColor = SetColor (73, 26, 26);
			m_Count.effectColor = SetColor (73, 26, 26);
			m_BG.color = SetColor(204, 89, 192);
		}
	}
    
	/// <summary>
	/// Scales 0–255 values to Unity's 0–1 range with alpha left at 1, so 255 becomes 1.
	/// </summary>
	Color SetColor(float r, float g, float b)
	{
		Color color = new Color(r/255f, g/255f, b/255f);
		return color;
	}
}
