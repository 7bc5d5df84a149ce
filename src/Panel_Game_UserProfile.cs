/*
 * Singleton popup that shows one player's ID, win/loss record, gold, sex and avatar.
 * UpdateUserInfo stores the record and host flag, and EnableWindow(true) reads both. A host
 * looking at someone else gets the yellow and red card buttons, with the avatar shifted left.
 * Those buttons send S_WARNING_KICKOUT with type 1 or 2 for the stored ID. UpdateUserInfo
 * therefore needs to run before the window is opened.
 */
using UnityEngine;
using System;
using Spine;
using Newtonsoft.Json.Linq;
using Facebook.Unity;



public class Panel_Game_UserProfile : MonoBehaviour {
	public static new Panel_Game_UserProfile Instance;
	
	public UILabel ulID;
	public UILabel ulWinLose;
	public UILabel ulGold;
	public UILabel ulSex;
	public UISprite usAvatar;
	public UISprite usAvtFrame;
	public UISprite usGoldMark;

	public GameObject objYellow;
	public GameObject objRed;

	public UISprite sprWScreen;
	stUSERINFO	stUSERINFO;
	float[]	orgPos;
	float[]	orgMessagePos;
	bool	bVisiable;
	bool	_bIsHost;
	
	void Awake(){
		Instance = this;
	}
	
	void Start(){
		EnableWindow (false);
	}
	
	void SetBlendWallScreen(float blend){
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	
	public void EnableWindow(bool onOff){
		
		// When shown, the panel gets depth 90 and z -90, and when hidden depth -90 and z 90. The
		// backdrop starts at alpha 0 and is handed to AniTickMgr to blend with the values 0 and
		// 0.7.
		if (onOff) {
			// The cards appear only when the host flag is set and the stored ID differs from the
			// local player's ID.
			if (_bIsHost && !gPTBuffer.stMyInfo.szID.Equals (stUSERINFO.szID)) {
				objYellow.SetActive (true);
				objRed.SetActive (true);
				
				usAvatar.transform.localPosition = new Vector3 (-67, 125, 0);
				usAvtFrame.transform.localPosition = new Vector3 (-67, 125, 0);
			} else {
				objYellow.SetActive (false);
				objRed.SetActive (false);
				
				usAvatar.transform.localPosition = new Vector3 (0, 125, 0);
				usAvtFrame.transform.localPosition = new Vector3 (0, 125, 0);
			}
			
			gameObject.GetComponent<UIPanel>().depth = 90;
			gameObject.transform.localPosition = new Vector3(0, 0, -90);
			
			SetBlendWallScreen(0);
			AniTickMgr.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgr.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 20, 0, 0.7f);
			AniTickMgr.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgr.Instance.aniAutoDel);
		}
		else {
			gameObject.GetComponent<UIPanel>().depth = -90;
			gameObject.transform.localPosition = new Vector3(0, 0, 90);
			// Closing destroys any UITexture object found under the avatar.
			if(usAvatar.GetComponentInChildren<UITexture>()!=null){
				DestroyObject(usAvatar.GetComponentInChildren<UITexture>().gameObject);
			}

		}
		
		gameObject.SetActive( onOff );
		bVisiable = onOff;
	}
	
	public void UpdateUserInfo(stUSERINFO info, bool bIsHost = false){
		stUSERINFO = info;
		_bIsHost = bIsHost;
		
		ulID.text = stUSERINFO.szID;
		ulWinLose.text = stUSERINFO.nPWIN.ToString () + GTEXT.get (GTEXTIDX.T_W_WIN) + " "
			+ stUSERINFO.nPLOSE.ToString () + GTEXT.get (GTEXTIDX.T_W_LOSE);
		
		ulGold.text = GameFunction.GetMoney(stUSERINFO.nMONEY); 
		// Only nSEX 2 reads as woman, and every other value reads as man. PInfo instead treats
		// only 1 as male.
		ulSex.text = info.nSEX == 2 ? GTEXT.get (GTEXTIDX.T_W_WOMAN) : GTEXT.get (GTEXTIDX.T_W_MAN);
		
		usAvatar.enabled = true;
		usAvtFrame.enabled = true;
		
		ulGold.AssumeNaturalSize ();
		
		// After AssumeNaturalSize fits the label to its text, the gold mark moves to the label's
		// right edge. For example, x 10 plus width 80 times scale 1 gives 90.
		usGoldMark.transform.localPosition = new Vector3(ulGold.transform.localPosition.x + ulGold.width * ulGold.transform.localScale.x, usGoldMark.transform.localPosition.y, usGoldMark.transform.localPosition.z);

	}
	
	public void OnClose()
	{
		EnableWindow(false);
	}

	public void OnYellowCard(){
		S_WARNING_KICKOUT msg = new S_WARNING_KICKOUT ();
		msg.nTYPE = 1;
		msg.szID = stUSERINFO.szID;
		msg.send ();
	}

	public void OnRedCard(){
		S_WARNING_KICKOUT msg = new S_WARNING_KICKOUT ();
		msg.nTYPE = 2;
		msg.szID = stUSERINFO.szID;
		msg.send ();
	}

}
