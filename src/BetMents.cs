/*
 * Drives the betting visuals for five seats: a badge sprite for the bet action, a floating
 * bet-amount label, a disconnect mark, and three Spine animations for bankrupt, all-in and fold.
 * Awake publishes the single instance in Instance. TurnReset, run from Start, initializes every
 * seat's Spine skeletons, pushes their renderers back to sorting order -100 and hooks their
 * animation event handlers. The field m_AllinPlayer holds the seat last passed to EnableAllinMark,
 * AllinMarkStart or FoldMarkStart. The Spine event handlers act on that seat, not on the skeleton
 * that raised the event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;


public class BetMents : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake, so other scripts can reach it only after this component has awoken.
    /// </summary>
    public static BetMents Instance = null;

    public UISprite[] usDisconnect;

	public UISprite[] usBetIcon;
    public UILabel[] ulBetMoney;

    private float[] posXs_Allin;
    private float[] scaleXs_Allin;

    public SkeletonAnimation[] m_SKBankrupt;
    public SkeletonAnimation[] m_SKAllinMark;
    public SkeletonAnimation[] m_SKFoldMark;

    /// <summary>
    /// Seats whose bet-amount label is waiting to be hidden, in the order BetMoneyAni was called;
    /// OffBetMoneu removes one per call.
    /// </summary>
    private Queue<int> m_BetMoneyQueue = new Queue<int>();
    /// <summary>
    /// Seat the Spine event handlers act on; -1 until a seat is recorded, and overwritten by every
    /// all-in, bankrupt or fold start, so only the latest seat is tracked.
    /// </summary>
    int m_AllinPlayer = -1;

    private void Awake()
    {
        Instance = this;

        posXs_Allin  = new float[5];   
        scaleXs_Allin = new float[5];   
    }

	// Use this for initialization
	void Start () {
        TurnReset();
	}

    public void TurnReset()
    {
        // Every per-seat array must hold at least five elements, one for each seat 0 to 4.
        for (int i = 0; i < 5; ++i)
        {
            usDisconnect[i].enabled = false;
            usBetIcon[i].enabled    = false;

            m_SKBankrupt[i].Initialize(true);
            GameSceneManager.Instance.ChangeSpineSkin(m_SKBankrupt[i]);
            m_SKBankrupt[i].GetComponent<MeshRenderer>().sortingOrder = -100;
            // The bankrupt and all-in skeletons share SpineStartEvent, so a "time" event from
            // either one hides the bankrupt animation of m_AllinPlayer.
            m_SKBankrupt[i].state.Event += SpineStartEvent;

            m_SKAllinMark[i].Initialize(true);
            m_SKAllinMark[i].GetComponent<MeshRenderer>().sortingOrder = -100;
            m_SKAllinMark[i].state.Event += SpineStartEvent;

            m_SKFoldMark[i].Initialize(true);
            m_SKFoldMark[i].GetComponent<MeshRenderer>().sortingOrder = -100;
            m_SKFoldMark[i].state.Event += SpineFoldMarkEvent;

            // The label's Animator stays off until BetMoneyAni turns it on for a new bet.
            ulBetMoney[i].gameObject.GetComponent<Animator>().enabled = false;
        }

        BetMoneyReset();
        BankruptReset();
    }

    /// <summary>
    /// 배팅머니 초기화
    /// </summary>
    public void BetMoneyReset()
    {
        for(int i = 0, cnt = ulBetMoney.Length; i < cnt; ++i)
        {
            ulBetMoney[i].text = string.Empty;
        }
    }

    public void BankruptReset()
    {
        for (int i = 0; i < 5; ++i)
        {
            m_SKBankrupt[i].gameObject.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Maps a bet to a sprite name; any value without a case gives an empty string.
    /// </summary>
    private string ConvertSpriteName(BET bet)
    {
        string buf = string.Empty;
        switch (bet)
        {
            case BET.DIE : buf = "M_Die"    ; break;
            case BET.CHECK: buf = "M_Check" ; break;
            case BET.CALL: buf = "M_Call"   ; break;
            case BET.ANTE: buf = "M_Ante"   ; break;
            case BET.QUARTER: buf = "M_Quarter"   ; break;
            case BET.HALF: buf = "M_Half"   ; break;
            case BET.FULL: buf = "M_Full"   ; break;
            case BET.DOUBLE: buf = "M_Double"   ; break;
            case BET.ALLIN: buf = "M_Allin"  ; break;
        }

        return buf;
    }

    /// <summary>
    /// Returns the sprite size for a bet: 100x61 for DIE, 110x80 for the listed bets, and (0, 0)
    /// for ALLIN or any other value.
    /// </summary>
    private Vector2 ConvertSpriteScale(BET bet)
    {
        Vector2 buf = new Vector2(0f, 0f);
        switch (bet)
        {
            case BET.DIE: buf = new Vector2(100f, 61f); break;

            case BET.CHECK:
            case BET.ANTE:
            case BET.CALL:
            case BET.HALF:
            case BET.DOUBLE:
            case BET.QUARTER:
            case BET.FULL: buf = new Vector2(110f, 80f); break;
        }

        return buf;
    }

    public void EnableMarkDisConnect(int player , bool onOff)
    {
        // Seats outside 0 to PLAYER_4 are ignored rather than indexing past the arrays.
        if (player < 0 || player > (int)PLAYER.PLAYER_4)
            return;

        usDisconnect[player].enabled = onOff;
    }

    public void EnableAllinMark(int player, bool onOff)
    {
        if (player < 0 || player > (int)PLAYER.PLAYER_4)
            return;

        m_SKBankrupt[player].gameObject.SetActive(onOff);

        // Recorded before AllinSpineAni, which reads m_AllinPlayer to pick the skeleton.
        m_AllinPlayer = player;

        AllinSpineAni();
    }

    /// <summary>
    /// 배팅아이콘
    /// </summary>
    /// <param name="aPlayer"></param>
    /// <param name="aBet"></param>
    public void BetIcon(int aPlayer , BET aBet)
    {
        // Only DIE, CHECK, ANTE, CALL, HALF and FULL show a badge; any other bet value leaves the
        // seat unchanged.
        switch (aBet)
        {
            case BET.DIE:
                {
                    StartCoroutine(BetIconOff(aPlayer, "ig_badge_fold", "ig_badge_fold_after", true));
                    
                    FoldMarkStart(aPlayer);

                    // Seat 0 is the local player, so its fold also shrinks away its own hand-rank
                    // background and disables the betting buttons.
                    if (aPlayer == 0 )
                    {
                        JokboLevel.Instance.MyJokboBGClose();
                        ButtonMgr.Instance._BetButton.SetEnablePanel(false);
                    }                        
                }
                break;

            case BET.CHECK: StartCoroutine(BetIconOff(aPlayer, "ig_badge_check", "ig_badge_check_after")); break;
            case BET.ANTE: StartCoroutine(BetIconOff(aPlayer, "ig_badge_blind", "ig_badge_blind_after")); break;
            case BET.CALL: StartCoroutine(BetIconOff(aPlayer, "ig_badge_call", "ig_badge_call_after")); break;
            case BET.HALF: StartCoroutine(BetIconOff(aPlayer, "ig_badge_pot1_2", "ig_badge_pot12_after")); break;
            case BET.FULL: StartCoroutine(BetIconOff(aPlayer, "ig_badge_pot", "ig_badge_pot_after")); break;
        }
    }

    /// <summary>
    /// Animates one seat's badge: it appears at scale 2 and alpha 0, shrinks to 0.8 over 0.16 s
    /// while fading in over 0.06 s, then after 0.18 s settles back to 1. With aAlphaOn it then
    /// waits 0.16 s and pops to 1.1 for 0.06 s before returning to 1, about 0.56 s in all.
    /// </summary>
    public IEnumerator BetIconOff(int aPlayer, string aStr1, string aStr2 = null, bool aAlphaOn = true)
    {
        GSTEP step = (GSTEP)GameMain.Instance.GetStep();
    
        float waitTime = 0.16f;
        float startScale = 2f;

        usBetIcon[aPlayer].enabled = true;
        usBetIcon[aPlayer].alpha = 0f; // 투명
        usBetIcon[aPlayer].spriteName = aStr1;
        usBetIcon[aPlayer].gameObject.transform.localScale = new Vector3(startScale, startScale, 1);

        TweenScale.Begin(usBetIcon[aPlayer].gameObject, waitTime, new Vector3(0.8f, 0.8f, 0)); 
        TweenColor.Begin(usBetIcon[aPlayer].gameObject, 0.06f, new Color(1, 1, 1, 1));      // 불투명

        yield return new WaitForSeconds(waitTime + 0.02f);
 
        TweenScale.Begin(usBetIcon[aPlayer].gameObject, waitTime, new Vector3(1f, 1f, 0));   
        
        if(aAlphaOn == true)
        {
           yield return new WaitForSeconds(waitTime);
             TweenScale.Begin(usBetIcon[aPlayer].gameObject, 0.06f, new Vector3(1.1f, 1.1f, 0));
            yield return new WaitForSeconds(0.06f);
            TweenScale.Begin(usBetIcon[aPlayer].gameObject, waitTime, new Vector3(1f, 1f, 0));
        }
    }

    public void BetIconAllOff()
    {
        // Invoke finds the method by its name string, so renaming DelayBetIconAllOff would stop
        // the badges from hiding after the 0.3 s delay.
        Invoke("DelayBetIconAllOff", 0.3f);
    }

    private void DelayBetIconAllOff()
    {
        for (int i = 0, cnt = usBetIcon.Length; i < cnt; ++i)
        {
            usBetIcon[i].enabled = false;
        }
    }

    /// <summary>
    /// 파산 스파인
    /// </summary>
    public void AllinSpineAni()
    {
        // Expects m_AllinPlayer to hold a valid seat already; the skeleton stays at sorting order
        // -100 while the new animation is set and is raised to 1 afterwards.
        m_SKBankrupt[m_AllinPlayer].gameObject.SetActive(true);
        m_SKBankrupt[m_AllinPlayer].GetComponent<MeshRenderer>().sortingOrder = -100;

        if (m_AllinPlayer == 0)
        {
            // The bankrupt sound plays only for the local seat, and only when its language code is
            // "En" or "Id".
            if (gPTBuffer.stMyInfo.szLANG == "En")
            {
                SOUND.Instance.play(SOUNDIDX.Bankrupt, false);
            }
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
            {
                SOUND.Instance.play(SOUNDIDX.Bankrupt, false);
            }

            m_SKBankrupt[m_AllinPlayer].state.SetAnimation(0, "bankrupt_my" , false);
        }            
        else m_SKBankrupt[m_AllinPlayer].state.SetAnimation(0, "bankrupt_player", false);

        m_SKBankrupt[m_AllinPlayer].GetComponent<MeshRenderer>().sortingOrder = 1;
    }

    /// <summary>
    /// 파산 스파인 이벤트
    /// </summary>
    /// <param name="state"></param>
    /// <param name="trackIndex"></param>
    /// <param name="e"></param>
    public void SpineStartEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Reacts only to an event whose string form is "time" with integer value 2. At that point
        // the bankrupt animation of m_AllinPlayer is hidden again, with its skin reapplied and its
        // sorting order set to 10.
        if (e.ToString().Equals("time") && e.Int == 2)
        {
            GameSceneManager.Instance.ChangeSpineSkin(m_SKBankrupt[m_AllinPlayer]);
            m_SKBankrupt[m_AllinPlayer].GetComponent<MeshRenderer>().sortingOrder = 10;
            m_SKBankrupt[m_AllinPlayer].gameObject.SetActive(false);
        }
    }

    public void BetMoneyAni(int aPlayer, long aMoney)
    {
        // Turning on the Animator and activating the label restarts its display for this bet;
        // Function.GetMoney formats the amount text.
        ulBetMoney[aPlayer].gameObject.GetComponent<Animator>().enabled = true;
        ulBetMoney[aPlayer].gameObject.SetActive(true);
        ulBetMoney[aPlayer].text = Function.GetMoney(aMoney, false, false);

        // Pending seats are queued in bet order, so each amount hides 0.5 s after its own bet.
        m_BetMoneyQueue.Enqueue(aPlayer);
        Invoke("OffBetMoneu", 0.5f);
    }

    /// <summary>
    /// Called by name from the Invoke in BetMoneyAni; each call hides the seat at the head of the
    /// queue, so enqueues and calls stay paired one to one.
    /// </summary>
    private void OffBetMoneu()
    {
        ulBetMoney[m_BetMoneyQueue.Dequeue()].gameObject.SetActive(false);
    }

    /// <summary>
    /// Waits 0.5 s, then recolours the seat's amount label and tweens its scale back to 1 over 0.1
    /// s.
    /// </summary>
    private IEnumerator BetMoneyAniClose(int aPlayer , Color aColor)
    {
        yield return new WaitForSeconds(0.5f);

        ulBetMoney[aPlayer].color = aColor;
        TweenScale.Begin(ulBetMoney[aPlayer].gameObject, 0.1f, new Vector3(1f, 1f));
    }

    public void AllinMarkStart(int aPlayer)
    {
        // A seat that PlayersInfo already flags as all-in does not replay the mark.
        if (PlayersInfo.Instance.pyINFO[aPlayer].bAllin == true)
        {
            return;
        }
        // for Spine ani
        m_AllinPlayer = aPlayer;

        m_SKAllinMark[m_AllinPlayer].gameObject.SetActive(true);
        m_SKAllinMark[m_AllinPlayer].GetComponent<MeshRenderer>().sortingOrder = 2;
        m_SKAllinMark[m_AllinPlayer].state.SetAnimation(0, "start", false);
    }

    /// <summary>
    /// On the "time" event with value 2, the all-in mark moves from its "start" animation to "play"
    /// on track 0.
    /// </summary>
    public void SpineAllinMarkEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.ToString().Equals("time") && e.Int == 2)
        {
            m_SKAllinMark[m_AllinPlayer].state.SetAnimation(0, "play", false);
        }
    }

    public void AllinMarkAllClose()
    {
        for (int i = 0, cnt = m_SKAllinMark.Length; i < cnt; ++i)
        {
            m_SKAllinMark[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shares m_AllinPlayer with the all-in and bankrupt paths, so starting a fold redirects later
    /// bankrupt events to this seat; seat 0 plays "fold_my" and the others play "fold_player".
    /// </summary>
    public void FoldMarkStart(int aPlayer)
    {
        // for Spine ani
        m_AllinPlayer = aPlayer;

        m_SKFoldMark[m_AllinPlayer].gameObject.SetActive(true);
        m_SKFoldMark[m_AllinPlayer].GetComponent<MeshRenderer>().sortingOrder = 2;

        if(m_AllinPlayer == 0)
        {
            m_SKFoldMark[m_AllinPlayer].state.SetAnimation(0, "fold_my", false);
        }
        else
        {
            m_SKFoldMark[m_AllinPlayer].state.SetAnimation(0, "fold_player", false);
        }        
    }

    public void SpineFoldMarkEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.ToString().Equals("time") && e.Int == 2)
        {
            
        }
    }

    /// <summary>
    /// Hides every fold mark and clears all five badges at once, unlike BetIconAllOff, which waits
    /// 0.3 s.
    /// </summary>
    public void FoldMarkAllClose()
    {
        for (int i = 0, cnt = m_SKFoldMark.Length; i < cnt; ++i)
        {
            m_SKFoldMark[i].gameObject.SetActive(false);
        }

        for(int i = 0; i < 5; ++i)
        {
            usBetIcon[i].enabled = false;
        }
    }
}
