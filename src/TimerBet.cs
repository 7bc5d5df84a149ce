/*
 * Counts down a betting turn for one seat, drawn as a shrinking fill on that seat's cover sprite.
 * EnableTimerBet picks the seat, sets the length and activates the object; Update adds frame time,
 * sounds alarms near the end and refreshes the fill, and on expiry resets and calls
 * GameMain.TimerEnd with the stored id.
 */
using UnityEngine;

public class TimerBet : MonoBehaviour 
{
	public static TimerBet Instance;
	private bool	activeMode = false;
	
	private float	frameTick;
	private float	totTime = 20f;
	private float	curTime;

	private float	barLength = 192f;
	private float	stepCheck;

	private int		timerID;
	
	public UISprite[] mCover;

	private int m_PlyerIdx = 0;

	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{
		ResetContents();
	}

	public void ResetContents()
	{
		// Deactivating the GameObject stops Update until EnableTimerBet reactivates it.
		gameObject.SetActive(false);
		activeMode = false;
	
		frameTick = 0;
		curTime	= 0;
		for(int i = 0, iMax = mCover.Length; i < iMax; ++i)
		{
			mCover[i].fillAmount = 0f;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if(!activeMode)
		{
			return;
		}
		
		curTime += Time.deltaTime;
		frameTick += Time.deltaTime;
		
		if(frameTick < 0.01f)
		{
			return;
		}
		
		frameTick = 0;
		
		if(curTime >= totTime)
		{
			ResetContents();
	
			GameMain.Instance.TimerEnd(timerID);
			return;
		}
		
		// Alarms start once elapsed time passes totTime - 5 and then step by one second: with
		// totTime 20 they sound after 15, 16, 17, 18 and 19 s.
		float nTime = curTime / 60;
		if(nTime > stepCheck)
		{
			SOUND.Instance.playGround(SOUNDIDX.Alarm);
			
			stepCheck += 1.0f/60f;
		}
		SetCoverRate(curTime / totTime);
	 }
	
	public void	SetTotTimer(float tot)
	{
		totTime = tot;
	}
	
	/// <summary>
	/// nTime is the time remaining: totTime 20 and nTime 8 give 12 s elapsed.
	/// </summary>
	public void	SetCurTime(float nTime)
	{
		curTime = totTime - nTime;
	}

	public void    SetTimerID( int tID )
	{
		timerID = tID;
	}

	public void EnableTimerBet(bool onOff,int player ,float tTime,int timerEndID)
	{
		if(onOff == false)
		{
			ResetContents();
			return ;
		}

		// Seats outside 0 to 4 are ignored and leave the timer as it was.
		if( (player < 0) || (player > 4) )
			return;

		int nPlayerPos = player;

		m_PlyerIdx = nPlayerPos;

		for(int i = 0, iMax = mCover.Length; i < iMax; ++i)
		{
			mCover[i].enabled = false;
		}

		mCover[m_PlyerIdx].enabled = true;

		SetTotTimer(tTime);
		SetCoverRate(1);
	
		curTime	= 0;
		frameTick = 0;
		activeMode = true;
		stepCheck = (totTime - 5) / 60;
		timerID	= timerEndID;
		gameObject.SetActive(true);	
	}
	
//    UI 
	
	void	SetCoverRate(float per)
	{
		mCover[m_PlyerIdx].fillAmount = 1 - per;
		if(m_PlyerIdx == 0)
		{
			CardSelect.Instance.SetSlider(1 - per);
		}
	}
}
