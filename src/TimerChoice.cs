/*
 * Runs a single countdown bar like TimerBet but hides its two sprites instead of deactivating the
 * object, so Update keeps running and returns early while inactive; on expiry it resets and calls
 * GameMain.TimerEnd with the stored id.
 */
using UnityEngine;

public class TimerChoice : MonoBehaviour 
{
	public static TimerChoice Instance;
	
	public UISprite mGround;
	public UISprite	mCover;

	private bool	activeMode = false;
	
	private float	frameTick;
	private float	totTime = 20f;
	private float	curTime;

	private float	barLength = 240f;
	private float	stepCheck;

	private int		timerID;
	
	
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
		if(mGround != null)
		{
			mGround .enabled = false;
		}
		
		if(mCover != null)
		{
			mCover.enabled = false;
		}
		
		activeMode = false;
	
		frameTick = 0;
		curTime	= 0;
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
		
		float nTime = curTime / 60;
		if(nTime > stepCheck)
		{
			
			stepCheck += 1.0f/60f;
		}
		SetCoverRate(curTime / totTime);
	 }
	
	public void	SetTotTimer(float tot)
	{
		totTime = tot;
	}
	
	public void	SetCurTime(float nTime)
	{
		curTime = totTime - nTime;
	}

	public void    SetTimerID( int tID )
	{
		timerID = tID;
	}

	public void	EnableTimer(bool onOff, int timerEndID)
	{
		if(onOff == false)
		{
			ResetContents();
			return ;
		}
		
		// Full width holds only until the first Update after 0.01 s sets it from elapsed time.
		SetCoverRate(1);
	
		curTime	= 0;
		frameTick = 0;

		activeMode = true;
		stepCheck = (totTime - 5) / 60;
		timerID	= timerEndID;

		mGround.enabled = true;
		mCover.enabled = true;
	}
	
//    UI 
	
	void	SetCoverRate(float per)
	{
		// Width grows with the elapsed fraction up to barLength at a fixed height of 24: totTime
		// 20 and curTime 5 give 60 by 24.
		mCover.transform.localScale	= new Vector3(barLength * per, 24, 1);
	}
}
