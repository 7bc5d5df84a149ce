/*
 * Shows and hides a full-screen loading overlay. It fades a background sprite with a TweenAlpha
 * and raises its panel and a looping Spine animation above other UI. Each tween calls TweenEnd
 * when it finishes, which lowers the background depth and removes that tween.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour
{
	public static LoadingManager Instance;

	public UISprite BG;

	public Spine.Unity.SkeletonAnimation Loading;

	SCENE_LEVEL LoadingType;

	float alphaTemp;
	int loading_cnt;

	TweenAlpha tweenalpha;

	bool b_first = true;
	void Awake()
	{
		LoadingManager.Instance = this;
	}
	// Use this for initialization
	void Start ()
	{
	}

	public void ShowLoding(SCENE_LEVEL TYPE, float temp)
	{
		// Finishes any tween left from the previous call before adding a new one.
		TweenEnd(tweenalpha);
		
		BG.depth = 4;
		
		if(b_first)
		{
			// The background height is set once, on the first show, to the screen height plus the
			// offset on both edges.
			BG.height = (int)gPTBuffer.ScreenResolutionHeight + (gPTBuffer.ScreenOffset*2);
			
			b_first = false;
		}
		
		LoadingType = TYPE;
		this.gameObject.GetComponent<UIPanel>().sortingOrder = 90;
		alphaTemp = temp;
		MoveToAlpha(0, alphaTemp, 0f, 300);

		// The logo and server-select loads show only the faded background, without the Spine
		// animation or its skin change.
		if(LoadingType != SCENE_LEVEL.LOGO && LoadingType != SCENE_LEVEL.SERVER_SET)
		{
			GameSceneManager.Instance.ChangeSpineSkin(Loading);
			Loading.gameObject.GetComponent<MeshRenderer>().sortingOrder = 91;
			Loading.state.SetAnimation(0, "loading_loop", true);
		}
	}
	
	public void CloseLoding()
	{
		StopCoroutine("PlaySpine");
		StopCoroutine("Off_Blind");

		MoveToAlpha(alphaTemp, 0, 0f, 300);
	
		if(LoadingType != SCENE_LEVEL.LOGO && LoadingType != SCENE_LEVEL.SERVER_SET)
		{
			Loading.state.SetAnimation(0, "empty", false);
			Loading.GetComponent<MeshRenderer>().sortingOrder = -100;
			// The panel drops behind other UI after 0.3 s, matching the 300 ms fade-out.
			this.Invoke("OffSpine",0.3f);
		}
	}

	void OffSpine()
	{
		this.gameObject.GetComponent<UIPanel>().sortingOrder = -100;
	}
	
	public void MoveToAlpha(float start, float end, float delay, float duration)
	{
		tweenalpha = BG.gameObject.AddComponent<TweenAlpha> ();

		// Times are given in milliseconds. 300 becomes 0.3 s, and a zero duration becomes 0.01 ms
		// (0.00001 s), so the tween ends almost at once.
		if(duration == 0)
		{
			duration = 0.01f;
		}
		
		tweenalpha.from = start;
		tweenalpha.to = end;
		tweenalpha.delay = delay / 1000f;
		tweenalpha.duration = duration / 1000f;
		tweenalpha.callWhenFinished = "TweenEnd";
		tweenalpha.eventReceiver = this.gameObject;
		tweenalpha.enabled = true;
	}
	
	public void TweenEnd(UITweener tweenpos)
	{
		BG.depth = -10;

		Destroy (tweenpos);
	}
}
