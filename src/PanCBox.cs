/*
 * Speech box that shows up to five text lines inside a framed box with a pointer and hides itself
 * 4 seconds after the last activity. AddMsg wraps text into lines of at most 250 px through
 * checkString. While the box is active, ResizeBox lays out the frame pieces, shifts the panel and
 * writes the lines through UpdateToLabel. Update counts runTickDelay down and calls
 * EnableBox(false) when it runs out.
 */
using UnityEngine;
using System.Collections.Generic;
public class PanCBox : MonoBehaviour
{
	
	const int maxLimitChar = 36;
	
	UISprite			BoxGnd;
	UISprite			BoxUp;
	UISprite			BoxDown;
	UISprite			BoxRight;
	UISprite			BoxLeft;
	UISprite			BoxCo1;
	UISprite			BoxCo2;
	UISprite			BoxCo3;
	UISprite			BoxCo4;
	UISprite			BoxPoint;
	UILabel				uLabel;
	UIFont				uFont;
	UIPanel				uMain;
	bool				activeMode;
	float				runTickDelay;
	public bool			leftPoint=true;
	public bool			downScale=true;
	public int			stepPoint;
	List<string>		showMsg;
	/// <summary>
	/// Widest line width in pixels, never below 40.
	/// </summary>
	int					maxWidth=40;
	
	/// <summary>
	/// Panel position captured in Awake. TransPanel offsets from it, so repeated resizes do not
	/// pile up.
	/// </summary>
	float				orgX,orgY,orgZ;
	
	void Awake ()
	{
		uMain		= GetComponent<UIPanel>();
		BoxGnd		= transform.FindChild("BoxGnd").GetComponent<UISprite>();
		BoxUp		= transform.FindChild("BoxUp").GetComponent<UISprite>();
		BoxDown		= transform.FindChild("BoxDown").GetComponent<UISprite>();
		BoxRight	= transform.FindChild("BoxRight").GetComponent<UISprite>();
		BoxLeft		= transform.FindChild("BoxLeft").GetComponent<UISprite>();
		BoxCo1		= transform.FindChild("BoxCo1").GetComponent<UISprite>();
		BoxCo2		= transform.FindChild("BoxCo2").GetComponent<UISprite>();
		BoxCo3		= transform.FindChild("BoxCo3").GetComponent<UISprite>();
		BoxCo4		= transform.FindChild("BoxCo4").GetComponent<UISprite>();
		BoxPoint	= transform.FindChild("BoxPoint").GetComponent<UISprite>();
		uLabel		= transform.FindChild("Label").GetComponent<UILabel>();
		showMsg		= new List<string>();
		ResetMsg();
		orgX		= uMain.transform.localPosition.x;
		orgY		= uMain.transform.localPosition.y;
		orgZ		= uMain.transform.localPosition.z;
	}
	
	void Start ()
	{
		uFont		= uLabel.font;
		gameObject.SetActiveRecursively(false);
		if( !leftPoint)	BoxPoint.spriteName = "CBox10";
	}
	
	void Update ()
	{
		if( !activeMode)	return;
		runTickDelay	-= Time.deltaTime;
		
		// runTickDelay is reset to 4 by EnableBox(true) and by each AddMsg while active.
		if(runTickDelay > 0)	return;
		EnableBox(false);
	}
	
	
	void ResetMsg()
	{
		uLabel.text		= " ";
		for(int i=0; i<showMsg.Count; i++)
		{
			string nMsg		= showMsg[i];
			showMsg.Remove(nMsg);
		}
		showMsg.Clear();
		showMsg			= new List<string>();
		maxWidth		= 40;
	}
	
	void ShiftUpLine()
	{
		// Drops the oldest line and does nothing on an empty list.
		if( showMsg.Count == 0 )	return;
		string chiftMsg		= showMsg[0];
		showMsg.Remove(chiftMsg);
	}
	
	int GetMaxWidth()
	{
		return maxWidth;
	}
	
	void ResizeBox()
	{
		float			nPosX		= 0;
		float			nPosY		= 0;
		float			maxWidth	= GetMaxWidth();
		float			nHigh		= 30;
		// The width is scaled by 13/17; 250 becomes about 191.2, and nPosX 95.6 makes the box grow
		// rightward from the panel origin.
		maxWidth					/= 17;
		maxWidth					*= 13;
		nPosX						+= maxWidth / 2;
		int		num					= showMsg.Count;
		// Height counts at most five lines. Each extra line adds the label height times 23/30;
		// with three lines and a label height of 30 that adds 46, so nHigh is 76 and the centre
		// moves down 23.
		if(num > 5)		num			= 5;
		if(num > 1)
		{
			float			addHigh		= ( num - 1 ) * uLabel.height;
			addHigh					/= 30;
			addHigh					*= 23;
			nHigh					+= addHigh;
			nPosY					-= addHigh / 2;
		}
		
		// The background is 10 px wider and 15 px taller than the span of the edges.
		BoxGnd.width				= (int)maxWidth+10;
		BoxGnd.height				= (int)nHigh+15;
		BoxGnd.transform.localPosition	= new Vector3(nPosX,nPosY,0);
		
		BoxUp.width					= (int)maxWidth;
		BoxUp.height				= 22;
		BoxUp.transform.localPosition	= new Vector3(nPosX,nPosY+(nHigh/2),0);
		
		BoxDown.width				= (int)maxWidth;
		BoxDown.height				= 22;
		BoxDown.transform.localPosition	= new Vector3(nPosX,nPosY-(nHigh/2),0);
		
		BoxRight.width				= 22;
		BoxRight.height				= (int)nHigh;
		BoxRight.transform.localPosition	= new Vector3(nPosX+(maxWidth/2),nPosY,0);
		
		BoxLeft.width				= 22;
		BoxLeft.height				= (int)nHigh;
		BoxLeft.transform.localPosition	= new Vector3(nPosX-(maxWidth/2),nPosY,0);
		
		BoxCo1.transform.localPosition	= new Vector3(nPosX-(maxWidth/2),nPosY+(nHigh/2),0);
		BoxCo2.transform.localPosition	= new Vector3(nPosX+(maxWidth/2),nPosY+(nHigh/2),0);
		BoxCo3.transform.localPosition	= new Vector3(nPosX+(maxWidth/2),nPosY-(nHigh/2),0);
		BoxCo4.transform.localPosition	= new Vector3(nPosX-(maxWidth/2),nPosY-(nHigh/2),0);
		
		float		nPointX,nPointY;
		nPointY		= nPosY;
		// The pointer sits 14 px outside the left or right edge. stepPoint 0 puts it near the top,
		// 2 near the bottom, and 1 at the vertical centre.
		if( leftPoint)	nPointX				= nPosX - (maxWidth/2 +14);
		else			nPointX				= nPosX + (maxWidth/2 +14);
		
		if(stepPoint == 0)		nPointY		= nPosY + (nHigh/2) - 20f;
		else if(stepPoint==2)	nPointY		= nPosY - (nHigh/2) + 20f;
		BoxPoint.transform.localPosition	= new Vector3(nPointX,nPointY,0);
		nPointX		= nPointY	= 0;
		// A right-side pointer moves the panel left by the whole width, so the box extends left of
		// its start. An upward scale lifts it 17 px per extra line.
		if( !leftPoint)		nPointX			= -maxWidth;
		if( !downScale )	nPointY			= (num-1)*17;
		TransPanel(nPointX,nPointY);
		
		UpdateToLabel();
	}
	
	void TransPanel(float seekX,float seekY)
	{
		uMain.transform.localPosition	= new Vector3(orgX+seekX,orgY+seekY,orgZ);
	}
	
	void UpdateToLabel()
	{
		string		msgBox		= string.Empty;
		for(int i=0; i<showMsg.Count; i++)
		{
			string newMsg	= showMsg[i];
			msgBox					+= newMsg+"\n";
		}
		uLabel.text					= msgBox;
	}
	
	
	public void EnableBox(bool onOff)
	{
		// Lines are cleared only when the box was inactive, so text added while hidden is lost on
		// the next enable.
		if( !activeMode)	ResetMsg();
		if( onOff )	runTickDelay = 4;
		activeMode	= onOff;
		gameObject.SetActiveRecursively(onOff);
	}
	
	/// <summary>
	/// Measures each remaining line by rendering it into uLabel. That leaves the label text changed
	/// until UpdateToLabel or checkString overwrites it.
	/// </summary>
	void checkMaxWidth()
	{
		maxWidth				= 40;
		for(int i=0; i<showMsg.Count; i++)
		{
			string str					= showMsg[i];
			uLabel.text					= str;
			uLabel.AssumeNaturalSize();
			int nowW					= uLabel.width;
			if(maxWidth < nowW)	maxWidth	= nowW;
		}
	}
	
	string checkString(string msg)
	{
		
		// Text up to 250 px is added whole. Longer text grows one character at a time until it
		// overflows, the last prefix that fits is added, and the rest from the overflowing
		// character is returned. An empty return means all of it was used.
		string overs		= string.Empty;
		int		iShows		= 250;
		uLabel.text			= msg;
		uLabel.AssumeNaturalSize();
		if( (uLabel.width > iShows) )
		{
			string chkMsgs		= string.Empty;
			string nowMsg		= string.Empty;
			int i;
			for(i=0; i<msg.Length; i++)
			{
				chkMsgs				+= msg[i];
				uLabel.text				= chkMsgs;
				uLabel.AssumeNaturalSize();
				if( uLabel.width > iShows )
				{
					//over
					for(int j=i; j<msg.Length; j++)		overs	+= msg[j];
					showMsg.Add(nowMsg);
					// Records the width of the overflowing prefix, not the prefix that was added.
					maxWidth			= uLabel.width;
					break;
				}
				nowMsg = chkMsgs;
			}
		}
		else
		{
			int nowW				= uLabel.width;
			if(maxWidth < nowW)	maxWidth	= nowW;
			showMsg.Add(msg);
		}
		uLabel.text			= string.Empty;
		
		return overs;
	}
	public void AddMsg(string msg)
	{
		// Each pass drops the oldest line when five are held, then adds one line, repeating on the
		// remainder.
		while(true)
		{
			if(showMsg.Count >= 5)	ShiftUpLine();
			checkMaxWidth();
			string str		= checkString(msg);
			if(str.Length == 0)	break;
			msg				= str;
		}
		if(activeMode)
		{
			ResizeBox();
			runTickDelay	= 4;	//초기화
		}
	}
	
	public void SetPointVector(bool leftVec)
	{
		leftPoint		= leftVec;
		if( leftPoint )	BoxPoint.spriteName = "CBox9";
		else			BoxPoint.spriteName = "CBox10";
	}
	
	public void SetScaleVector(bool downVec)
	{
		downScale		= downVec;
	}
	
	public void SetStepPoint(int step)
	{
		// Steps outside 0 to 2 are ignored.
		if( step < 0 || step > 2)	return;
		stepPoint		= step;
	}
	
}
