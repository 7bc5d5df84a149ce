/*
 * Drives the round-result effects: the winner mark and light Spine animations per seat, and the
 * jackpot banner with particles and a sprite-digit score. EnableWinBox records the winning seat,
 * and SpineAni plays the mark on delayed steps. The Spine "time" events with values 2 and 3 then
 * hide the mark or start the light. EnableJackpot sets a bit in activeMode, and Update clears it
 * after four seconds. SetJackpotScore lays out up to 13 digit cells, which must already exist in
 * cScore.
 */
using UnityEngine;
using System.Collections;

public class Panel_Effect : MonoBehaviour 
{
    /// <summary>
    /// Bit flag in activeMode while the jackpot banner is shown.
    /// </summary>
    private const uint aniJackpot = 1u << 0;

    public static Panel_Effect  Instance;

    public GameObject pfNum;
    public GameObject _objMoney;

    public UISprite uJackpot;
    public ParticleSystem uParticle;

    public GameObject [] _objWinBox;    
    public Spine.Unity.SkeletonAnimation [] sk_WinMark;
    public Spine.Unity.SkeletonAnimation [] sk_WinMarkLight;

    private uint activeMode;
    private GameObject[] Score = new GameObject[15];
    private GameCellNum[] cScore = new GameCellNum[13];
    /// <summary>
    /// Seat whose win animation is running; -1 means none, and every handler returns early on it.
    /// </summary>
    private int m_WinPlayer = -1;
    float frameTick;

	void Awake () 
    {
        Instance = this;

        for (int i = 0, cnt = sk_WinMark.Length ; i < cnt; i++)
        {
            sk_WinMark[i].Initialize(true);
            sk_WinMark[i].gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
            // Handlers are attached here; Reset re-initialises the skeletons and attaches them
            // again.
            sk_WinMark[i].state.Event += SpineWinEndEvent;


            sk_WinMarkLight[i].Initialize(true);
            sk_WinMarkLight[i].gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
            sk_WinMarkLight[i].state.Event += SpineWinLightEndEvent;
        }
	}
		
    /// <summary>
    /// Creates entry digit cells from startInx on, sized 40 by 50; SetJackpotScore reads cScore
    /// 0..12, so those slots must be filled first.
    /// </summary>
    void CreatePrefabNum(int startInx, int entry)
    {
        for (int i = 0; i < entry; i++)
        {
            Score[startInx + i] = NGUITools.AddChild(_objMoney.gameObject, pfNum);
            cScore[startInx + i] = (GameCellNum)Score[startInx + i].GetComponent("GameCellNum");
            cScore[startInx + i].SetScale(40.0f, 50.0f, 1.0f);
            cScore[startInx + i].SetFontType(0);
        }
    }

    // Use this for initialization
	void Start () 
    {
        if (uJackpot != null)
        {
            uJackpot.enabled = false;
        }
        uParticle.Stop();
        uParticle.gameObject.SetActive(false);

        // _objWinBox needs at least gPTBuffer.MAX_USER entries.
        for(int i = 0; i < gPTBuffer.MAX_USER; ++i)
        {
            _objWinBox[i].SetActive(false);
        }
	}

    // Update is called once per frame
    void Update()
    {
        if (activeMode == 0L) return;

        if ((activeMode & aniJackpot) != 0L)
        {
            frameTick += Time.deltaTime;
            // Four seconds after EnableJackpot(true), the banner switches itself off.
            if (frameTick > 4.0f) EnableJackpot(false, 0);
        }
    }

    public void Reset()
    {
        for (int i = 0, cnt = sk_WinMark.Length; i < cnt; i++)
        {
            sk_WinMark[i].Initialize(true);
            sk_WinMark[i].gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
            sk_WinMark[i].state.Event += SpineWinEndEvent;

            sk_WinMarkLight[i].Initialize(true);
            sk_WinMarkLight[i].gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
            sk_WinMarkLight[i].state.Event += SpineWinLightEndEvent;
        }
    }
	
    /// <summary>
    /// Only nPos is used: it becomes the current winner and starts the Spine sequence.
    /// </summary>
    public void EnableWinBox(bool OnOff, int nPos)
    {
        m_WinPlayer = nPos;
        SpineAni();
    }

    public void EnableJackpot(bool onOff, long score)
    {
        uJackpot.enabled = onOff;
        if (onOff)
        {
            activeMode |= aniJackpot;
        }
        else
        {	
            activeMode &= ~aniJackpot;
        }
        // The timer restarts on both enable and disable, so repeated enables extend the
        // four-second display.
        frameTick = 0;

        if (!onOff) 
        {
            uParticle.Stop();
        }
        uParticle.gameObject.SetActive(onOff);
        if (onOff) 
        {
            uParticle.Play();
        }
        SetJackpotScore(onOff, score);
    }

    public void SetJackpotScore(bool onOff, long score)
    {
        if (!onOff)
        {
            for (int i = 0; i < 13; ++i)
            {
                cScore[i].EnableObject(false);
            }
            return;
        }

        // Each glyph is 44 units wide and the row is centred 100 units to the right. A 5-character
        // string gives width 220, start X = −110 + 100 = −10, and glyphs at −10, 34, 78, 122 and
        // 166.
        string sc = GameFunction.GetMoneyForSprite(score, true);

        float h = 44.0f;
        float oX = (float)sc.Length * h;
        float sX = (-(oX / 2.0f)) + 100.0f;
        float sY = -100.0f;

        int endCount = sc.Length;

        // Input longer than 13 characters is cut to the 13 available cells.
        if (endCount > 13) endCount = 13;

        int n = 0;
        int ds = 1;

        for (int i = 0; i < endCount; i++)
        {
            int lp = i;
            // Digits map to frames 0..9; 'G' and 'S' share frame 10, and 'R', 'M' and 'U' use
            // 11..13. Any other character leaves the cell's previous frame.
            if (sc[lp].Equals('G') || sc[lp].Equals('S'))
            {

                cScore[n].SetFrame(10);
            }
            else if (sc[lp].Equals('0'))
            {

                cScore[n].SetFrame(0);
            }
            else if (sc[lp].Equals('1'))
            {
                cScore[n].SetFrame(1);
            }
            else if (sc[lp].Equals('2'))
            {
                cScore[n].SetFrame(2);
            }
            else if (sc[lp].Equals('3'))
            {
                cScore[n].SetFrame(3);
            }
            else if (sc[lp].Equals('4'))
            {
                cScore[n].SetFrame(4);
            }
            else if (sc[lp].Equals('5'))
            {
                cScore[n].SetFrame(5);
            }
            else if (sc[lp].Equals('6'))
            {
                cScore[n].SetFrame(6);
            }
            else if (sc[lp].Equals('7'))
            {
                cScore[n].SetFrame(7);
            }
            else if (sc[lp].Equals('8'))
            {
                cScore[n].SetFrame(8);
            }
            else if (sc[lp].Equals('9'))
            {
                cScore[n].SetFrame(9);
            }
            else if (sc[lp].Equals('R'))
            {
                cScore[n].SetFrame(11);
            }
            else if (sc[lp].Equals('M'))
            {
                cScore[n].SetFrame(12);
            }
            else if (sc[lp].Equals('U'))
            {
                cScore[n].SetFrame(13);
            }


            cScore[n].SetPosition(sX, sY, 0.0f);
            sX += h;
            cScore[n].EnableObject(true);
            AniTickMgr.Instance.AddAniObject(cScore[n].gameObject, false);
            AniTickMgr.Instance.SetAniMoveSeek(cScore[n].gameObject, 10, 0, 20, AniTickMgr.Instance.aniEx_OneTurn);
            // Each cell deletes itself after 1.2 + i × 0.1 s, since ds is 1; e.g. the fourth glyph
            // (i = 3) lasts 1.5 s.
            AniTickMgr.Instance.EnableActiveTimerMode(cScore[n].gameObject, true, AniTickMgr.Instance.aniAutoDel, 1.2f + (i * ((ds*10)/100.0f)));
            n++;
        }
    }

    public void SpineAni()
    {
        if(m_WinPlayer == -1)
        {
            return;
        }
        // The mark is reskinned but kept behind (−100) until Ani raises it 0.2 s later; its
        // animation starts after 0.1 s.
        GameSceneManager.Instance.ChangeSpineSkin(sk_WinMark[m_WinPlayer]);
        sk_WinMark[m_WinPlayer].gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;

        StartCoroutine(WinnerDelayStart());

        Invoke("Ani", 0.2f);
    }

    IEnumerator WinnerDelayStart()
    {
        yield return new WaitForSeconds(0.1f);
        // Seat 0 gets the "winner_my" animation and all other seats get "winner_player".
        if (m_WinPlayer == 0)
        {
            sk_WinMark[m_WinPlayer].state.SetAnimation(0, "winner_my", false);
        }
        else
        {
            sk_WinMark[m_WinPlayer].state.SetAnimation(0, "winner_player", false);
        }
    }
    
    public void Ani()
    {
        GameSceneManager.Instance.ChangeSpineSkin(sk_WinMark[m_WinPlayer]);
        sk_WinMark[m_WinPlayer].gameObject.GetComponent<MeshRenderer>().sortingOrder = 1;
    }

    public void SpineWinEndEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {        
        // Only events whose string form is "time" are used: value 2 hides the mark and clears the
        // winner, and value 3 shows the winner light above the mark (order 2).
        if (e.ToString().Equals("time"))
        {
            if (e.Int == 2)
            {
                if (m_WinPlayer == -1)
                {
                    return;
                }
                sk_WinMark[m_WinPlayer].gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
                m_WinPlayer = -1;
            }
            if (e.Int == 3)
            {
                // WinLight On.
                if(m_WinPlayer == -1)
                {
                    return;
                }
                sk_WinMarkLight[m_WinPlayer].gameObject.GetComponent<MeshRenderer>().sortingOrder = 2;
                // 승자 본인인 경우 승리 라이트 사인과 겹치는 문제 해결.
                if (m_WinPlayer == 0)
                {
                    sk_WinMarkLight[m_WinPlayer].state.SetAnimation(0, "winner_light_my", false);
                }
                else
                {
                    sk_WinMarkLight[m_WinPlayer].state.SetAnimation(0, "winner_light_player", false);
                }
            }
        }
    }
    
    public void SpineWinLightEndEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {        
        // Hides the light on its "time" event with value 2; if the mark's value-2 event has
        // already reset m_WinPlayer to -1, it returns without changing anything.
        if (e.ToString().Equals("time") && e.Int == 2)
        {
            if (m_WinPlayer == -1)
            {
                return;
            }
            sk_WinMarkLight[m_WinPlayer].gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
        }
    }
}
