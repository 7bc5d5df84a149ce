/*
 * Drives the per-seat round counter display for three phases, indexed 0 to 2 and fed by the
 * morning, noon and evening fields of stCHANGE_INFO. SetState is the main entry: for each phase
 * flagged 1 it shows and fills the count label, has BetMents turn off a badge, pops the label with
 * a scale tween and colors it active. ColorReset returns every seat to inactive colors, hidden
 * lights and re-armed animation flags; those m_isAni flags are the state shared by ColorReset,
 * SetState and RoundNumAni. Clear zeroes every seat through SetState and then calls ColorReset,
 * while RoundStarAni separately restarts a phase's light tweens and plays a sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DealState : MonoBehaviour 
{
    /// <summary>
    /// One entry per seat position, indexed by the nPos or aUser values passed in; Clear walks
    /// positions 0 to gPTBuffer.MAX_USER - 1, so the array needs at least that many entries.
    /// </summary>
    public CutRoundUI[] m_CutRoundUI;
    public static DealState Instance;
    public enum DEAL_STATE
    {
        NONE = 0,
        MORNING = 1,
        AFTERNOON = 2,
        NIGHT = 3
    }

    /// <summary>
    /// Per-seat widgets, each array indexed by phase: 0 for the morning fields, 1 for noon, 2 for
    /// evening. SetState and RoundStarAni reach index 2 directly, and ColorReset indexes the other
    /// three arrays with the length of m_ulRoundCount, so all four need at least that many entries.
    /// </summary>
    [System.Serializable]
    public class CutRoundUI
    {
        /// <summary>
        /// True means the next RoundNumAni for that phase plays its scale pop; ColorReset sets it
        /// and RoundNumAni clears it.
        /// </summary>
        public bool[] m_isAni;
        public UILabel[] m_ulRoundMark;
        public UILabel[] m_ulRoundCount;
        public UISprite[] m_usRoundLight;
    }

    public GameObject[] _objState;
    public UISprite[] _sprMorning;
    public UISprite[] _sprAfternoon;
    public UISprite[] _sprNight;

    public UILabel[] _lbMorning;
    public UILabel[] _lbAfternoon;
    public UILabel[] _lbNight;

    public UILabel[] _lbMorningMark;
    public UILabel[] _lbAfternoonMark;
    public UILabel[] _lbNightMark;

    /// <summary>
    /// The inactive color is applied by ColorReset to both label kinds; the two active colors are
    /// applied by MarkColorChage.
    /// </summary>
    public Color m_DeActiveColor;
    public Color m_MarkActiveColor;
    public Color m_RoundActiveColor;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Clear();
    }

    public void Clear()
    {
        // An all-zero info makes SetState take the hiding branch for all three phases, so no
        // coroutine starts and BetMents is not touched.
        stCHANGE_INFO info = new stCHANGE_INFO();
        info.nEVENING = 0;
        info.nEVENING_CNT = 0;
        info.nMORNING = 0;
        info.nMORNING_CNT = 0;
        info.nNOON = 0;
        info.nNOON_CNT = 0;

        for(int i = 0; i < gPTBuffer.MAX_USER; ++i)
        {
            SetState(i, info);
        }

        // Runs after the SetState loop so every seat ends with inactive colors, hidden lights and
        // the pop animation re-armed.
        ColorReset();
    }

	/// <summary>
	/// Hides one seat's count labels as Clear does, but leaves colors, lights and animation flags
	/// as they are, since ColorReset is not called.
	/// </summary>
	public void OnePlayerClear(int nPlayerPos)
	{
		stCHANGE_INFO info = new stCHANGE_INFO();
		info.nEVENING = 0;
		info.nEVENING_CNT = 0;
		info.nMORNING = 0;
		info.nMORNING_CNT = 0;
		info.nNOON = 0;
		info.nNOON_CNT = 0;
		
		SetState(nPlayerPos, info);
	}

    /// <summary>
    /// Each of the three blocks follows the same path for its phase: a flag of 1 shows the count
    /// label, writes the count, asks BetMents to turn off a badge, plays the pop and sets active
    /// colors; any other flag only hides the count. Example: nNOON = 1 and nNOON_CNT = 3 set label
    /// 1 to "3" and pass "ig_badge_cut3" to BetIconOff, while a count of 0 writes "0" and passes
    /// the fixed "ig_badge_pass" name.
    /// </summary>
    public void SetState(int nPos, stCHANGE_INFO info)
    {
        if (info.nMORNING == 1)
        {
            m_CutRoundUI[nPos].m_ulRoundCount[0].enabled = true;
			if(info.nMORNING_CNT == 0)
			{
				m_CutRoundUI[nPos].m_ulRoundCount[0].text = "0";
                // The coroutine runs on this component, so it stops if this GameObject is
                // deactivated.
                StartCoroutine(BetMents.Instance.BetIconOff(nPos, "ig_badge_pass"));
			}
			else
			{
	            m_CutRoundUI[nPos].m_ulRoundCount[0].text = info.nMORNING_CNT.ToString();
                StartCoroutine(BetMents.Instance.BetIconOff(nPos, "ig_badge_cut" + info.nMORNING_CNT.ToString()));
			}

            StartCoroutine(RoundNumAni(m_CutRoundUI[nPos], 0));
            MarkColorChage(m_CutRoundUI[nPos].m_ulRoundMark[0], m_CutRoundUI[nPos].m_ulRoundCount[0]);
        }
        else
        {
            m_CutRoundUI[nPos].m_ulRoundCount[0].enabled = false;
        }

        if (info.nNOON == 1)
        {
            m_CutRoundUI[nPos].m_ulRoundCount[1].enabled = true;
			if(info.nNOON_CNT == 0)
			{
				m_CutRoundUI[nPos].m_ulRoundCount[1].text = "0";
				StartCoroutine(BetMents.Instance.BetIconOff(nPos, "ig_badge_pass"));
			}
			else
			{
	            m_CutRoundUI[nPos].m_ulRoundCount[1].text = info.nNOON_CNT.ToString();
				StartCoroutine(BetMents.Instance.BetIconOff(nPos, "ig_badge_cut" + info.nNOON_CNT.ToString()));
			}

            StartCoroutine(RoundNumAni(m_CutRoundUI[nPos], 1));
            MarkColorChage(m_CutRoundUI[nPos].m_ulRoundMark[1], m_CutRoundUI[nPos].m_ulRoundCount[1]);
        }
        else
        {
            m_CutRoundUI[nPos].m_ulRoundCount[1].enabled = false;
        }
        if( info.nEVENING == 1)
        {
            m_CutRoundUI[nPos].m_ulRoundCount[2].enabled = true;
			if(info.nEVENING_CNT == 0)
			{
				m_CutRoundUI[nPos].m_ulRoundCount[2].text = "0";
                StartCoroutine(BetMents.Instance.BetIconOff(nPos, "ig_badge_pass"));
			}
			else
			{
	            m_CutRoundUI[nPos].m_ulRoundCount[2].text = info.nEVENING_CNT.ToString();
                StartCoroutine(BetMents.Instance.BetIconOff(nPos, "ig_badge_cut" + info.nEVENING_CNT.ToString()));
			}

            StartCoroutine(RoundNumAni(m_CutRoundUI[nPos], 2));
            MarkColorChage(m_CutRoundUI[nPos].m_ulRoundMark[2], m_CutRoundUI[nPos].m_ulRoundCount[2]);
        }
        else
        {
            m_CutRoundUI[nPos].m_ulRoundCount[2].enabled = false;
        }
    }

    /// <summary>
    /// The first label takes the mark color and the second the round color; callers pass a phase's
    /// mark label first, then its count label.
    /// </summary>
    void MarkColorChage(UILabel aLabel1, UILabel aLabel2)
    {
        aLabel1.color = m_MarkActiveColor;
        aLabel2.color = m_RoundActiveColor;
    }

    /// <summary>
    /// Walks every seat and, within it, as many phases as m_ulRoundCount has; setting m_isAni back
    /// to true is what lets the next SetState replay the pop.
    /// </summary>
    public void ColorReset()
    {
        for (int i = 0, iMax = m_CutRoundUI.Length; i < iMax; ++i)
        {
            for (int j = 0, jMax = m_CutRoundUI[i].m_ulRoundCount.Length; j < jMax; ++j)
            {
                m_CutRoundUI[i].m_ulRoundMark[j].color = m_DeActiveColor;
                m_CutRoundUI[i].m_ulRoundCount[j].color = m_DeActiveColor;

                m_CutRoundUI[i].m_usRoundLight[j].alpha = 0f;
                m_CutRoundUI[i].m_isAni[j] = true;
            }
        }
    }

    /// <summary>
    /// Scales the count label to 2x over 0.15 s, waits that long, then tweens back to 1x over 0.3
    /// s. The flag is cleared only after the wait, so a second call for the same phase within those
    /// 0.15 s still sees true and starts its own pop.
    /// </summary>
    IEnumerator RoundNumAni(CutRoundUI aCrUI, int aIdx)
    {
        if (aCrUI.m_isAni[aIdx])
        {
            TweenScale.Begin(aCrUI.m_ulRoundCount[aIdx].gameObject, 0.15f, new Vector2(2f, 2f));
            yield return new WaitForSeconds(0.15f);
            TweenScale.Begin(aCrUI.m_ulRoundCount[aIdx].gameObject, 0.3f, new Vector2(1f, 1f));

            aCrUI.m_isAni[aIdx] = false;
        }

        yield return false;
    }

    /// <summary>
    /// Maps the three change steps to phases 0, 1 and 2, and any other GSTEP does nothing. Enabling
    /// the tweens and calling ResetToBeginning restarts the light's rotation and fade from their
    /// start values on each call, then the labels go active and a sound plays.
    /// </summary>
    public void RoundStarAni(GSTEP aStep, int aUser)
    {
        switch (aStep)
        {
            case GSTEP.IS_MORNING_CHANGE:
                m_CutRoundUI[aUser].m_usRoundLight[0].GetComponent<TweenRotation>().enabled = true;
                m_CutRoundUI[aUser].m_usRoundLight[0].GetComponent<TweenRotation>().ResetToBeginning();

                m_CutRoundUI[aUser].m_usRoundLight[0].GetComponent<TweenAlpha>().enabled = true;
                m_CutRoundUI[aUser].m_usRoundLight[0].GetComponent<TweenAlpha>().ResetToBeginning();

                MarkColorChage(m_CutRoundUI[aUser].m_ulRoundMark[0], m_CutRoundUI[aUser].m_ulRoundCount[0]);
                SOUND.Instance.play(SOUNDIDX.MyTurn);
                break;

            case GSTEP.IS_NOON_CHANGE:
                m_CutRoundUI[aUser].m_usRoundLight[1].GetComponent<TweenRotation>().enabled = true;
                m_CutRoundUI[aUser].m_usRoundLight[1].GetComponent<TweenRotation>().ResetToBeginning();

                m_CutRoundUI[aUser].m_usRoundLight[1].GetComponent<TweenAlpha>().enabled = true;
                m_CutRoundUI[aUser].m_usRoundLight[1].GetComponent<TweenAlpha>().ResetToBeginning();

                MarkColorChage(m_CutRoundUI[aUser].m_ulRoundMark[1], m_CutRoundUI[aUser].m_ulRoundCount[1]);
                SOUND.Instance.play(SOUNDIDX.MyTurn);
                break;

            case GSTEP.IS_EVENING_CHANGE:
                m_CutRoundUI[aUser].m_usRoundLight[2].GetComponent<TweenRotation>().enabled = true;
                m_CutRoundUI[aUser].m_usRoundLight[2].GetComponent<TweenRotation>().ResetToBeginning();

                m_CutRoundUI[aUser].m_usRoundLight[2].GetComponent<TweenAlpha>().enabled = true;
                m_CutRoundUI[aUser].m_usRoundLight[2].GetComponent<TweenAlpha>().ResetToBeginning();

                MarkColorChage(m_CutRoundUI[aUser].m_ulRoundMark[2], m_CutRoundUI[aUser].m_ulRoundCount[2]);
                SOUND.Instance.play(SOUNDIDX.MyTurn);
                break;
        }
    }
}
