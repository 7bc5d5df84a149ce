/*
 * Builds the channel-level list. Channels that share a level are merged into one row whose user
 * count is the total for that level, and each row's button selects its channel. UpdateServerInfo
 * rebuilds the grid on every non-empty call, and UpdateTextInfo then relabels the first four rows
 * by position.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainHomeChannelInfo : MonoBehaviour {
    
	public static int nFirstChannelNo = 0;

    public static MainHomeChannelInfo Instance = null;
    
    public GameObject pfITEM;

    public UIScrollView m_ScrollView;
    public UIGrid ugRoot;
	public stCHANNEL forCheckIn;

    [HideInInspector]
    public List<GameObject> m_ChannelInfoItemObj = new List<GameObject>();
       
    /// <summary>
    /// Holds one entry per nCHLV and is rebuilt on each UpdateServerInfo call.
    /// </summary>
    List<stCHANNEL> channelList = new List<stCHANNEL>();
    
    private void Awake()
    {
		Instance = this;
    }

    private void Start()
    {
        UpdateServerInfo();
    }    
         
    
	// 서버 정보 업데이트
    public void UpdateServerInfo(List<stCHANNEL> aChannelList = null)
    {
        if( (aChannelList == null) || (aChannelList.Count == 0) )
        {
            return;
        }
        NGUITools.DestroyChildren(ugRoot.gameObject.transform);

        channelList.Clear();
        for(int i = 0 ; i < aChannelList.Count ; i++)
        {
            bool isExistMyChannel = false;
            for(int j = 0 ; j < channelList.Count ; j++)
            {
                // The first channel seen for a level becomes that level's entry, and later ones
                // only add their nCURUSER: levels 1, 1 and 2 with 10, 5 and 7 users give two rows
                // showing 15 and 7. Because the list stores the same channel objects as the input
                // list, the sum also changes the caller's first channel of that level.
                if(aChannelList[i].nCHLV == channelList[j].nCHLV)
                {
                    channelList[j].nCURUSER += aChannelList[i].nCURUSER;
                    isExistMyChannel = true;
                }
            }
            if(false == isExistMyChannel)
            {
                channelList.Add(aChannelList[i]);
            }
        }

        m_ChannelInfoItemObj.Clear();
        for(int i = 0 ; i < channelList.Count ; i++)
        {
            stCHANNEL nChannel = channelList[i];
            GameObject Obj = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
            MainHomeChannelInfoItem_New ChannelItem = Obj.GetComponent<MainHomeChannelInfoItem_New>();
            EventDelegate.Add(ChannelItem.GetComponent<UIButton>().onClick, ChannelItem.OnSelectedServer);
            ChannelItem.UpdateUI(nChannel);
            m_ChannelInfoItemObj.Add(Obj);
        }
        ugRoot.Reposition();
        
		// The spring target is moved only if a SpringPanel is already attached to the scroll view.
		if(m_ScrollView.gameObject.GetComponent<SpringPanel>() != null)
		{
			m_ScrollView.gameObject.GetComponent<SpringPanel>().target.y = 20 ;
		}
	}

	// 채널 텍스트 정보 업데이트
	public void UpdateTextInfo()
	{
		// Expects at least four rows; row i gets the title text for position i.
		for(int i = 0 ; i < 4 ; i++)
		{
			MainHomeChannelInfoItem_New ChannelItem = m_ChannelInfoItemObj[i].GetComponent<MainHomeChannelInfoItem_New>();
			ChannelItem.UpdateText(i);
		}
	}
	
}
