/*
 * Slides a one-line message into view. EnableWindow sets the label, rewinds the tween, and plays
 * it from y -380 to y -272 over one second with no delay and no callback name.
 */
using UnityEngine;

public class PANEL_ScrollMessage : MonoBehaviour
{
	public static PANEL_ScrollMessage Instance;

	public TweenPosition	_tweenPosition;	//모달창 트윈포지션(움직임)
	public UILabel			_lbMsg;			//출력 라벨

	void Awake(){
		Instance =this;
	}

	void SetTweenPosition(float fDuration,float fDelay,Vector3 vFrom, Vector3 vTo,string strFuncName)
	{
		_tweenPosition.duration 			= fDuration;			//동작시간
		_tweenPosition.delay 				= fDelay;				//딜레이
		_tweenPosition.from 				= vFrom;				//시작위치
		_tweenPosition.to 					= vTo;					//끝위치
		// An empty name means nothing is called when the tween ends.
		_tweenPosition.callWhenFinished 	= strFuncName;			//완료시 호출될 함수 이름
		_tweenPosition.eventReceiver		= gameObject;
		_tweenPosition.ResetToBeginning();
	}

	public void EnableWindow(string strMsg)
	{
 		_lbMsg.text = strMsg;

		SetTweenPosition(	1
						  , 0
						  , new Vector3(0,-380,0)
						  , new Vector3(0,-272,0)
						  , string.Empty);
		_tweenPosition.enabled = true;
	}
}
