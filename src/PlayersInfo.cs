/*
 * Drives the five seat displays of a card table, indexed by seat 0 to 4: player info widgets,
 * dealer markers, wait-mode animators and end-of-hand win or loss labels. playerState holds bit
 * flags for each seat and pyINFO holds the per-hand betting record, and the counting helpers read
 * these to tell seated, playing and not-folded seats apart. Reset restores the layout and clears
 * the betting data. TurnReset clears the betting data and dealer markers between hands.
 * ResetPlayer wipes a single seat.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayersInfo : MonoBehaviour {
    public static PlayersInfo Instance;

    /// <summary>
    /// A seat counts as seated when 0x1000 is set and as playing when 0x0100 is also set. So 0x1100
    /// counts in both GetEntryUser and GetEntryPlayer, while 0x1000 counts only in GetEntryUser.
    /// </summary>
    const uint PS_OnGame = 0x00001000;	// 게임청소속 player
    const uint PS_Playing = 0x00000100;	// 게임참여플레이어. (관전여부)

    public GameObject pfNum;            // 숫자출력 옵젝
    public GameObject P_CardSelect;     // 카드선택

    public PInfo[] userInfo;                            // 5명유저정보
    public Spine.Unity.SkeletonAnimation[] uSunMark;    // 딜러버튼
    public Money[] Money;

    [System.Serializable]
    public class PlayerMode
    {
        public GameObject play;
        public GameObject wait;
        public Animator waitAni;
    }
    public PlayerMode[] m_PlayerMode;
    public UISprite[] Pass;
    public UISprite[] Close;

    // 게임결과
    public UISprite[] m_CardBG;
    public GameObject[] LoseObj;        // 게임 지면
    public UILabel[] m_ulWinMoney;      // 이김 금액
    public UILabel[] m_ulLoseMoney;     // 짐 금액

    public GameObject Result_Jokbo;     // 쪽보정보
    public UILabel L_Result_Jokbo;
    public GameObject Result_NickChip;  // 닉네임, 칩 정보
    public UILabel L_Result_Nick;
    public UILabel L_Result_Chip;
    /// <summary>
    /// Holds the last money value passed through SetPlayerInfo or SetPlayerInfoMoney for each seat.
    /// It is sized to five in Awake.
    /// </summary>
    private long[] savePlayerMoney;

    public uint[] playerState = new uint[5];
    public PYINFO[] pyINFO = new PYINFO[5];
    public List<int> m_SavePos = new List<int>();
    /// <summary>
    /// Seat whose dealer marker is animating, with -1 meaning none. The Spine event handler resets
    /// it to -1 once the marker has been raised.
    /// </summary>
    private int m_Dealer = -1;

    void Awake()
    {
        Instance = this;

        savePlayerMoney = new long[5];

        // Each dealer marker skeleton starts behind other renderers at sorting order -100 and
        // sends its events to m_SpineEndEvent.
        int MaxPlayer = uSunMark.Length;
        for (int i = 0; i < MaxPlayer; ++i)
        {
            uSunMark[i].Initialize(true);
            uSunMark[i].gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
            uSunMark[i].state.Event += m_SpineEndEvent;
        }

        for (int i = 0; i < 5; ++i)
            userInfo[i].EmoticonInit();
    }

    void Start()
    {
        Reset();
    }

    public void Reset()
    {
        for (int i = 0; i < 5; ++i)
        {
            playerState[i] = 0;
            userInfo[i].SetPlayerPos(i);

            uSunMark[i].gameObject.SetActive(false);
            m_ulLoseMoney[i].text = "";
            m_ulWinMoney[i].text = "";
            LoseObj[i].SetActive(false);

            m_ulWinMoney[i].gameObject.SetActive(false);

            // CardBGReset disables every card background, not just seat i. The layout below then
            // sets the idle size and offset for seat i.
            CardBGReset();

            userInfo[i].ReservationExit(false);

            // Seat 0 gets the larger 359 × 184 background. Seats 1 and 2 share a 235 × 130 frame
            // shifted left by 38, and seats 3 and 4 use the same frame shifted right by 38.
            if (i == 0)
            {
                m_CardBG[i].SetDimensions(359, 184);
                m_CardBG[i].gameObject.transform.localPosition = new Vector3(35.0f, -12.0f, 0.0f);
            }
            else if (i == 1 || i == 2)
            {
                m_CardBG[i].SetDimensions(235, 130);
                m_CardBG[i].gameObject.transform.localPosition = new Vector3(-38.0f, -15.0f, 0.0f);
            }
            else 
            {
                m_CardBG[i].SetDimensions(235, 130);
                m_CardBG[i].gameObject.transform.localPosition = new Vector3(38.0f, -15.0f, 0.0f);
            }
        }

        Result_Jokbo.SetActive(false);
        Result_NickChip.SetActive(false);

        PYINFO_Reset();
    }

    public void ExitInit()
    {
        for (int i = 0; i < 5; ++i)
            userInfo[i].Reset();
    }

    public void CardBGReset()
    {
        int MaxCount = m_CardBG.Length;

        for (int i = 0; i < MaxCount; ++i)
            m_CardBG[i].enabled = false;
    }

    public void ResetPlayer(int player)
    {
        // Seats outside 0 to 4 are ignored here and in most seat methods. Callers of GetLastBet,
        // SetLastBet and EntryLivePlayer must pass a valid seat themselves.
        if (player < 0 || player > 4) return;

        playerState[player] = 0;
        userInfo[player].Reset();
        PYINFO_Clear(player);
    }

    public void TurnReset()
    {
        PYINFO_Reset();
        ResetSunMark();
    }

    void PYINFO_Clear(int player)
    {
        if (player < 0 || player > 4) return;

        // A cleared seat has isPlaying set to false, so the live-player counters skip it whatever
        // lastBet holds.
        pyINFO[player].bAllin = false;
        pyINFO[player].betMoney = 0;
        pyINFO[player].curBetMoney = 0;
        pyINFO[player].isPlaying = false;
        pyINFO[player].lastBet = BET.BET_MAX;
        pyINFO[player].turnStartMoney = 0;
        pyINFO[player].curMoney = 0;
        pyINFO[player].nSerial = -1;
        pyINFO[player].raceCount = 0;
        pyINFO[player].raceMoney = 0;
    }

    public void PYINFO_Reset()
    {
        for (int i = 0; i < 5; ++i)
            PYINFO_Clear(i);
    }

    /// <summary>
    /// Counts seats that are in the hand and have not folded. With three playing seats, one of
    /// which folded, the result is 2.
    /// </summary>
    public int GetEntryLivePlayer()
    {
        int count = 0;
        for (int i = 0; i < 5; ++i)
        {
            if (pyINFO[i].isPlaying && pyINFO[i].lastBet != BET.BET_FOLD)
                count++;
        }
        return count;
    }

    /// <summary>
    /// Returns false only for a seat that is playing and has folded. A seat that is not playing
    /// returns true.
    /// </summary>
    public bool EntryLivePlayer(int player)
    {
        if (pyINFO[player].isPlaying && pyINFO[player].lastBet == BET.BET_FOLD)
            return false;
        else
            return true;
    }

    public void SetPlayerInfo(int player, stSESSIONUSERINFO pD)
    {
        if (player < 0 || player > 4) return;
        savePlayerMoney[player] = pD.stUserInfo.nMONEY;
        userInfo[player].SetPlayerInfo(pD);
    }

    public void SetPlayerInfoMoney(int player, long money)
    {
        if (player < 0 || player > 4) return;
        savePlayerMoney[player] = money;
        userInfo[player].SetPlayerInfoMoney(money);
        // The seat's all-in state is checked again against each new money value.
        userInfo[player].AllinCheck(player, money);
    }

    public long GetPlayerInfoMoney(int player)
    {
        if (player < 0 || player > 4) return 0;
        return userInfo[player].GetPlayerInfoMoney();
    }

    public void SetHostMark(int player)
    {
        if (player < 0 || player > 4) return;

        // Exactly one seat gets the host mark, and every other seat is cleared in the same pass.
        for (int i = 0; i < 5; ++i)
        {
            if (i == player)
                userInfo[i].SetHostMark(true);
            else
                userInfo[i].SetHostMark(false);
        }
    }

    public void PlayEmoticon(int player, int idx)
    {
        if (player < 0 || player > 4) return;

        userInfo[player].PlayEmoticon(idx);
    }

    public void PlayLevelUp(int player, stLevelup levelUp)
    {
        if (player < 0 || player > 4) return;

        userInfo[player].PlayLevelUp(player, levelUp);
    }

    public void LeavePlayer(int player)
    {
        ResetPlayer(player);
    }

    public int GetEntryUser()
    {
        int count = 0;
        for (int i = 0; i < 5; ++i)
        {
            if ((playerState[i] & PS_OnGame) != 0)
                count++;
        }
        return count;
    }
    public int GetEntryPlayer()
    {
        int count = 0;
        for (int i = 0; i < 5; ++i)
        {
            if ((playerState[i] & PS_OnGame) != 0 && (playerState[i] & PS_Playing) != 0)
                count++;
        }
        return count;
    }

    public UITexture GetProfileImg(int player)
    {
        if (player < 0 || player > 4) return null;

        return userInfo[player].uAvtBtn;
    }

    public BET GetLastBet(int nPos)
    {
        return pyINFO[nPos].lastBet;
    }

    public void SetLastBet(int nPos, BET bet)
    {
        pyINFO[nPos].lastBet = bet;
    }

    public bool isReservationExit(int player)
    {
        if (player < 0 || player > 4) return false;

        return userInfo[player].isReservationExit();
    }

    public void ReservationExit(int player, bool onOff)
    {
        if (player < 0 || player > 4) return;

        userInfo[player].ReservationExit(onOff);
    }

    public void SetSunMark(int player)
    {
        if (player < 0 || player > 4) return;

        // overRap records whether any dealer marker is already visible. If one is, the new
        // dealer's marker is simply switched on; otherwise it plays the entry animation through
        // SpineAni.
        bool overRap = false;
        for (int i = 0, MaxIndex = uSunMark.Length; i < MaxIndex; ++i)
        {
            if (uSunMark[i].gameObject.activeInHierarchy == true)
                overRap = true;
        }
        
        for (int i = 0; i < 5; ++i)
        {
            if (i == player)
            {
                // m_Dealer has to be set before SpineAni runs, because SpineAni indexes uSunMark
                // with it.
                m_Dealer = player;

                if (overRap == true)
                    uSunMark[i].gameObject.SetActive(true);
                else
                    SpineAni();
            }
            else
                uSunMark[i].gameObject.SetActive(false);
        }
    }

    public void ResetSunMark()
    {
        for (int i = 0, MaxCount = uSunMark.Length; i < MaxCount; ++i)
            uSunMark[i].gameObject.SetActive(false);
    }

    /// ////////////////////  게임 결과
    /// 
    public void ShowWinAnimation(int player, stRESULT_INFO info)
    {
        // The hand-ranking label appears only when more than one seat is still in. The nickname
        // and chip result are shown in either case.
        int liveMem = GetEntryLivePlayer();

        // 승리족보
        if (liveMem > 1)
        {
            Result_Jokbo.SetActive(true);
            string str = CardPMgr.Instance.GetJokboString(player);
            L_Result_Jokbo.text = str;
        }

        // 닉넴 및 칩
        Result_NickChip.SetActive(true);
        L_Result_Nick.text = userInfo[player].UserNick;
        L_Result_Chip.text = Function.GetMoney(info.nRESULT);

        userInfo[player].ShowWinAnimation();
    }
    public void EnableScore(int player, bool onOff, long score)
    {
        if (player < 0 || player > 4) return;

        // The win label's object follows onOff for every score, including losses.
        m_ulWinMoney[player].gameObject.SetActive(onOff);

        // A zero score clears both labels. A positive score fills the win label and enlarges the
        // card background. A negative score fills the lose label and shows LoseObj, while the
        // background keeps its Reset layout.
        if (score == 0)
        {
            m_ulLoseMoney[player].text = "";
            m_ulWinMoney[player].text = "";
        }
        else
        {
            if (score > 0)
            {
                m_ulWinMoney[player].text = Function.GetMoney(score, true);
                m_CardBG[player].enabled = true;

                SetResultCardBG(player);
            }
            else
            {
                LoseObj[player].SetActive(onOff); 

                m_ulLoseMoney[player].text = Function.GetMoney(score, true);
                m_CardBG[player].enabled = true;
            }
        }
    }

    private void SetResultCardBG(int player)
    {
        // In the result layout, seat 0 becomes 357 × 180 at x -1. Seats 1 and 2 grow to 290 × 140
        // at x -62, and seats 3 and 4 take the same size at x 62.
        if (player == 0)
        {
            m_CardBG[player].SetDimensions(357, 180);
            m_CardBG[player].gameObject.transform.localPosition = new Vector3(-1.0f, 0.0f, 0.0f);
        }
        else if (player == 1 || player == 2)
        {
            m_CardBG[player].SetDimensions(290, 140);
            m_CardBG[player].gameObject.transform.localPosition = new Vector3(-62.0f, 0.0f, 0.0f);
        }
        else
        {
            m_CardBG[player].SetDimensions(290, 140);
            m_CardBG[player].gameObject.transform.localPosition = new Vector3(62.0f, 0.0f, 0.0f);
        }
    }

    /// <summary>
    /// Each OnPlayerN handler requests user info for the ID shown in that seat's uID label.
    /// </summary>
    void OnPlayer0()
    {
        GameFunction.req_UserInfo(userInfo[0].uID.text);
    }

    void OnPlayer1()
    {
        GameFunction.req_UserInfo(userInfo[1].uID.text);
    }

    void OnPlayer2()
    {
        GameFunction.req_UserInfo(userInfo[2].uID.text);
    }

    void OnPlayer3()
    {
        GameFunction.req_UserInfo(userInfo[3].uID.text);
    }

    void OnPlayer4()
    {
        GameFunction.req_UserInfo(userInfo[4].uID.text);
    }

    public void SpineAni()
    {
        // The marker starts at sorting order -100, and Ani lifts it to 1 after 0.2 seconds. The
        // Spine "time" event later lifts it to 10.
        uSunMark[m_Dealer].gameObject.SetActive(true);
        uSunMark[m_Dealer].gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
        uSunMark[m_Dealer].state.SetAnimation(0, "dealer_player", false);
        Invoke("Ani", 0.2f);
    }

    public void Ani()
    {
        uSunMark[m_Dealer].gameObject.GetComponent<MeshRenderer>().sortingOrder = 1;
    }
    public void m_SpineEndEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Only an event whose string form is "time" and that carries the integer 2 has any effect.
        // It puts the pending dealer marker at sorting order 10 and clears m_Dealer, and it
        // returns early if no dealer is pending.
        if (e.ToString().Equals("time"))
        {
            if (e.Int == 2)
            {
                if (m_Dealer == -1)
                    return;

                uSunMark[m_Dealer].gameObject.GetComponent<MeshRenderer>().sortingOrder = 10;
                m_Dealer = -1;
            }
        }
    }

    /// 대기표 관련
    public void WaitModeVisible(int nPos, int aMaxCount, bool aVisible)
    {
        // Seat 0 only toggles its animator. Other seats are also added to m_SavePos when shown,
        // and the same seat can be added more than once.
        if (nPos == 0)
        {
            m_PlayerMode[0].waitAni.SetBool("off", aVisible);
        }
        else
        {
            if(aVisible == true)
                m_SavePos.Add(nPos);

            m_PlayerMode[nPos].waitAni.SetBool("off", aVisible);
        }
    }

    public void WaitOpen(bool aVisible)
    {
        if (m_SavePos.Count == 0)
            return;

        // Drops the oldest saved seat. When the list is empty, the call returns without doing
        // anything.
        m_SavePos.RemoveAt(0);
    }
}
