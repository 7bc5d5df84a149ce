/*
 * Emoticon balloon over a player. EnableMessage plays the Spine animation "<index>_my". When event
 * emoticon_1 with int 2 fires, the skeleton is hidden and the Capsa or regular emoticon panel is
 * unlocked. Update also runs a sprite pop and fade while activeMode is set.
 */
using UnityEngine;

public class PanCEmo : MonoBehaviour
{
	
	UISprite			mGnd;
	UISprite			mFace;
	Spine.Unity.SkeletonAnimation m_SKEmo;

	bool				activeMode;
	float				checkTick;
	float				frameTick;
	float				curScale;
	int					aniStep;
	public int			mode	= 0;
	
	void Awake ()
	{
		mGnd		= transform.FindChild("EmoGnd").GetComponent<UISprite>();
		mFace		= transform.FindChild("EmoFace").GetComponent<UISprite>();

		m_SKEmo = transform.FindChild("SK_Emoticon").GetComponent<Spine.Unity.SkeletonAnimation>();
		m_SKEmo.Initialize(true);
		// The skeleton draws behind other renderers at -100 until EnableMessage raises it to 10.
		m_SKEmo.gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
		m_SKEmo.state.Event += SpineStartEvent;

		m_SKEmo.gameObject.SetActive(false);
	}

	void Start()
	{
		SetGround();
	}

	void Update ()
	{
		if( !activeMode){
			return;
		}
		checkTick += Time.deltaTime;
		if(aniStep > 0)
		{
			frameTick						+= Time.deltaTime;
			if(frameTick < 0.02f)	return;
			frameTick						= 0;
			if(aniStep == 1)
			{
				// Every 0.02 s the scale moves by 0.1, from 1 up to 2 and back, about ten steps
				// each way.
				if(curScale < 2.0f)	curScale	+= 0.1f;
				else	aniStep	= 2;
			}
			else
			{
				if(curScale > 1)	curScale	-= 0.1f;
				else	aniStep	= 0;
			}
			SetScaleRate(curScale);
		}
		// From 2 s to 3 s alpha is 3 minus checkTick, so 2.5 s gives 0.5; the clamp keeps it at 0
		// after that.
		if(checkTick < 2)		return;
		if(checkTick > 3)		checkTick		= 3;
		SetBlend(3-checkTick);
		if(checkTick >= 3){
			EnableMessage(false, 1 );
		}
	}
	
	void SetBlend(float per)
	{
		mGnd	.color = new Color(1,1,1,per);
		mFace	.color = new Color(1,1,1,per);
	}
	
	void SetScaleRate(float per)
	{
		mFace.width	= (int)(90*per);
		mFace.height = (int)(90*per);
	}
	
	void SetGround()
	{
		// Mode 0 gives "Balloon2".
		int modeVal				= 2 + mode;
		mGnd.spriteName		= "Balloon" + modeVal;
	}
	
	public void EnableMessage(bool onOff, int nIDX)
	{
		m_SKEmo.gameObject.SetActive (true);
		m_SKEmo.gameObject.GetComponent<MeshRenderer> ().sortingOrder = 10;
		// For example 3 plays "3_my" once, without looping, on track 0.
		m_SKEmo.state.SetAnimation (0, (nIDX + "_my"), false);
	}

	public void SetOptionGround(int sVec)
	{
		mode				= sVec;
		SetGround();
	}
	public void SpineStartEvent (Spine.AnimationState state, int trackIndex, Spine.Event e) {
		// The event is matched by its string form together with its Int value.
		if (e.ToString ().Equals ("emoticon_1") && e.Int == 2) {
			m_SKEmo.gameObject.SetActive (false);
			if ((int)gPTBuffer.GAMECODE == (int)gPTBuffer.GAME_TYPE.CAPSASUSUN) {
				P_Emoticon_Capsa.Instance.UnlockEmoticon ();
			} else {
				P_Emoticon.Instance.UnlockEmoticon ();
			}
		}
	}
	
}
