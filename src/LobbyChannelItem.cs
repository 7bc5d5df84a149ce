/*
 * Shows one lobby channel. UpdateUI stores the channel number and level, labels the row by its
 * list position, and sets the gauge fill and color from occupancy. OnChannelJoin copies the stored
 * values into gPTBuffer and requests entry.
 */
using UnityEngine;

public class LobbyChannelItem : MonoBehaviour {

	public static LobbyChannelItem Instance;

	public int nCHNO;
	public int nCHLV;
	int displayNo;
	
	public UILabel[] L_ChannelNum;	
	public UISlider[] S_ChannelGauge;
	public UISprite[] S_Gauge;	
	public UISprite S_Edge;
	
	
	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}
	void Start () {
	
	}
	
	
	public void ToggleChangeFocus(bool focus)
	{
		this.gameObject.GetComponent<UIToggle>().value = focus; 
	}

	public void UpdateUI(stCHANNEL aChannel, int chNum)
	{
		nCHNO = aChannel.nCHNO;		//채널 번호				
		nCHLV = aChannel.nCHLV;		//채널 레벨			
		// The label shows list position plus one, not nCHNO. chNum 0 shows "CH-1".
		displayNo = chNum+1;
		
		for(int i = 0; i< L_ChannelNum.Length; ++i)
			L_ChannelNum[i].text = "CH-" + displayNo.ToString();
		
		int per = 0;
		// An integer percentage of the channel's capacity. With zero users the division is skipped
		// and it stays 0. Example: 45 of 60 gives 0.75 and then 75.
		if(aChannel.nCURUSER > 0)
		{
			float fval = (float)aChannel.nCURUSER / aChannel.nMAXUSER;
			per = (int)(fval*100);
		}
		
		// The gauge never fills below 30%, so a channel at 10% still shows 0.3.
		if(per <= 30)
		{
			for(int i = 0; i< S_ChannelGauge.Length; ++i)
				S_ChannelGauge[i].value = 0.3f;
		}else{
			for(int i = 0; i< S_ChannelGauge.Length; ++i)
				S_ChannelGauge[i].value = per/100f;
		}
		
		// Green up to 50%, orange from 51 to 80%, red above 80%.
		if(per <= 50)
		{
			for(int i = 0; i< S_ChannelGauge.Length; ++i)
				S_Gauge[i].color = SetColor(0, 255, 44);
		}else if(per > 50 && per <= 80){
			for(int i = 0; i< S_ChannelGauge.Length; ++i)
				S_Gauge[i].color = SetColor(255, 185, 0);
		}else{
			for(int i = 0; i< S_ChannelGauge.Length; ++i)
				S_Gauge[i].color = SetColor(255, 0, 0);
		}
		
		if((int)gPTBuffer.GAMECODE == (int)gPTBuffer.GAME_TYPE.CAPSASUSUN)
		{
			S_Edge.color = SetColor(90, 226, 255);
		}else{
			S_Edge.color = SetColor(255, 213, 112);
		}
	}

	/// <summary>
	/// Converts 0–255 components into Unity's 0–1 color range.
	/// </summary>
	Color SetColor(float r, float g, float b)
	{
		Color aColor = new Color(r/255f, g/255f, b/255f);	
		
		return aColor;
	}		
	
	public void OnChannelJoin()
	{
		gPTBuffer.Channel_No = nCHNO;		//채널 번호			
		gPTBuffer.Channel_Level = nCHLV;		//채널 레벨					
		
		MainHomeSocketProcess.Instance.Req_Into_Channel();		
		MainHomeChannel.Instance.OnChack1st();
	}
}
