/*
 * Runs the sliding card-selection panel, which holds the local player's card views, a timer slider
 * and a ranking label. The panel sits at x 1020 when closed and tweens to x 260 when open.
 * isCardSelectWindows records which state it is in, and CardPocket reads it through
 * CardSelEnableWindows to decide which cards to toggle. Awake resets the panel to closed with
 * every collider off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;

public class CardSelect : MonoBehaviour {
	public static CardSelect Instance;
	/// <summary>
	/// CardPosInit lays these cards out 222 units apart.
	/// </summary>
	public List<Card> m_Card							= new List<Card>();

	public UISlider m_Slider							= null;
	public UISprite m_usJokboBG							= null;
	public UILabel m_ulJokboText						= null;
	public UISprite m_STimerBG							= null;

	public SkeletonAnimation Fx_Made					= null;

	bool m_isGamePlay									= false;
	/// <summary>
	/// OnCardSelectCut does nothing while this is false.
	/// </summary>
	public bool GS_GamePlay {
		get { return m_isGamePlay;}
		set { m_isGamePlay = value;}
	}
	
	bool isCardSelectWindows							= false;

	void Awake() {
		Instance =this;
		GameInitialize();
	}

	public void GameInitialize() {
		GS_GamePlay = false;
		gameObject.transform.localPosition = new Vector3(1020 ,-205 , 0);
		CardPosInit();
		CardAllBoxColFalse();
		JokboBGVisible(false);
		TimerBG(false);
	}

	public void CardBoxColTrue(){
	    for(int i=0,j=m_Card.Count;i<j;i++){
	        m_Card[i]._boxCardCol.enabled		= true;
	    }
	}

	public void CardCoverBoxColTrue(){
	    for(int i=0,j=m_Card.Count;i<j;i++){
	        m_Card[i]._boxCoverCol.enabled		= true;
	    }
	}

	public void CardAllBoxColFalse(){
		for(int i=0,j=m_Card.Count;i<j;i++){
	        m_Card[i]._boxCardCol.enabled		= false;
			m_Card[i]._boxCoverCol.enabled		= false;
		}
	}

	public void CardPosInit(){
		for(int i=0,j=m_Card.Count;i<j;i++){
			m_Card[i].gameObject.transform.localPosition		= new Vector3(i*222,0 ,0);
		    m_Card[i].SelResetState();
	    }
	}

	public void SetSlider(float aTime){
       m_Slider.value										= aTime;
	}

	public void JokboBGVisible(bool aOn){
		if(aOn)
			StartCoroutine(JokboBGAni());
		else
			m_usJokboBG.gameObject.SetActive(false);
	}

	public void TimerBG(bool aOn){
		if (aOn) {
			m_STimerBG.gameObject.SetActive(true);
		}
		else{
			m_STimerBG.gameObject.SetActive(false);
		}
	}

	public bool CardSelEnableWindows{
		get{return isCardSelectWindows;}
	}
		
	/// <summary>
	/// Toggles the panel only while GS_GamePlay is set and the game step is 0 to 18. Opening also
	/// replays the label background's pop-in.
	/// </summary>
	public void OnCardSelectCut(){
		if(!GS_GamePlay)
			return;
		if(GameMain.Instance.GetStep()>=0 && GameMain.Instance.GetStep()<=18){
			if(!isCardSelectWindows){
				isCardSelectWindows									= true;
					TweenPosition.Begin(this.gameObject, 0.3f, new Vector2(260 ,-205));
				StartCoroutine(JokboBGAni());
			}
			else{
				isCardSelectWindows									= false;
				TweenPosition.Begin(this.gameObject, 0.3f, new Vector2(1020 ,-205));
			}
		}
	}

	public void ShowCardSelect(){
		SetSlider(1);
		isCardSelectWindows					= true;
			TweenPosition.Begin(this.gameObject, 0.3f, new Vector2(260 ,-205));
		StartCoroutine(JokboBGAni());
	}

	/// <summary>
	/// Refills the slider to 1 on close, as ShowCardSelect does on open.
	/// </summary>
	public void CloseCardSelect(){
	    SetSlider(1);
		isCardSelectWindows					= false;
		TweenPosition.Begin(this.gameObject, 0.3f, new Vector2(1020 ,-205));
	}

	public void MadeAniPlay(){
		Fx_Made.state.SetAnimation(0, "play", false);
	}

	public void SetJokboBGChange(string aStr,JOKBO aJokbo){
		m_ulJokboText.text		= aStr;
		// Rankings of SANGDO and above get one outline colour and background sprite; lower
		// rankings get the other pair.
		if(aJokbo >= JOKBO.SANGDO){
			m_ulJokboText.effectColor		= new Color(1,0.8745098f,0.4117647f);
			m_usJokboBG.spriteName			= "ig_bg_genealogy";
		}
		else{
			m_ulJokboText.effectColor		= new Color(0.8117647f,0.7411765f,0.99215686f);
			m_usJokboBG.spriteName			= "ig_bg_genealogy2";
		}
	}

	/// <summary>
	/// Shows the background collapsed to zero width, then after 0.4 seconds scales it to full width
	/// over 0.2 seconds.
	/// </summary>
	IEnumerator JokboBGAni(){
		m_usJokboBG.gameObject.SetActive(true);
		m_usJokboBG.gameObject.transform.localScale			= new Vector2(0,1);
		yield return new WaitForSeconds(0.4f);
		TweenScale.Begin(this.m_usJokboBG.gameObject, 0.2f, new Vector2(1,1));
	}
}
