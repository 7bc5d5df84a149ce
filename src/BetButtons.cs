/*
 * Drives the betting panel's six buttons (die, check, bet, call, half, double) and turns a button
 * press into one betting message to the server. ButtonMgr decides which buttons a turn allows and
 * calls the Enable methods. Those methods swap each button's art between normal and disabled
 * sprites and flip its on/off object pair. Each On handler sends an S_USERBATTING for the local
 * player and then disables the whole menu until the next turn. UpdateUI refreshes the pot, blind
 * and call labels from the game state, and SetEnablePanel slides the panel in or out.
 */
using UnityEngine;
using System;

public class BetButtons : MonoBehaviour
{
    /// <summary>
    /// Pairs the two objects that stand for one button slot: m_On is shown while the action is
    /// allowed and m_Off otherwise.
    /// </summary>
    [Serializable]
    public class BtnVisible
    {
        public GameObject m_On;
        public GameObject m_Off;
    };

    public UISprite m_BG;
    /// <summary>
    /// Slots in this array line up with the m_BtnVisible indices used below: 0 die, 1 check, 2 bet,
    /// 3 call, 4 half, 5 double.
    /// </summary>
    public UIButton[] uMenu;
    public UILabel[]  ulB_Title;
    public GameObject Obj_BatBtn;

    public UILabel m_LPot2;
    public UILabel m_LPot;
    public UILabel m_LBlind;
    public UILabel m_LCallMoney;
    public UILabel m_LCallTitle;
    public UILabel m_LCallEmpty;

    /// <summary>
    /// Holds the call amount from the last non-null UpdateUI.
    /// </summary>
    long m_CallMoney = 0;

    public BtnVisible[] m_BtnVisible;


    bool m_IsCheck = true;

    /// <summary>
    /// Shows exactly one of the slot's two objects, so m_On and m_Off are never active together.
    /// </summary>
    public void GS_BtnVisible(bool aVisible, int aIndex)
    {
        m_BtnVisible[aIndex].m_On.SetActive(aVisible);
        m_BtnVisible[aIndex].m_Off.SetActive(!aVisible);
    }

    // Use this for initialization
    void Start () {

        // Start leaves every button disabled, with its off object shown, zero in every money
        // label, and the panel below the screen.
        EnableMenu(false);
        // The loop indexes ulB_Title and m_BtnVisible with the same i, so both arrays must be at
        // least as long as uMenu.
        for (int i = 0; i < uMenu.Length; ++i)
        {
            uMenu[i].enabled = true;
            uMenu[i].enabled = false;
            ulB_Title[i].enabled = false;
            ulB_Title[i].enabled = true;

            m_BtnVisible[i].m_On.SetActive(false);
            m_BtnVisible[i].m_Off.SetActive(true);
        }
        m_LPot2.text = "0";
        m_LPot.text = "0";
        m_LBlind.text = "0";
        m_LCallMoney.text = "0";

        SetEnablePanel(false);
    }

    void SetUIText()
    {
        ulB_Title[(int)BUTTON_IMDEX.DIE].text = GTEXT.get(GTEXTIDX.T_B_DIE);
        ulB_Title[(int)BUTTON_IMDEX.CHECK].text = GTEXT.get(GTEXTIDX.T_B_CHECK);
        ulB_Title[(int)BUTTON_IMDEX.BET].text = GTEXT.get(GTEXTIDX.T_B_BET);
        ulB_Title[(int)BUTTON_IMDEX.CALL].text = GTEXT.get(GTEXTIDX.T_B_CALL);
        ulB_Title[(int)BUTTON_IMDEX.HALF].text = GTEXT.get(GTEXTIDX.T_B_HALF);
        ulB_Title[(int)BUTTON_IMDEX.DOUBLE].text = GTEXT.get(GTEXTIDX.T_B_DOUBLE);
    }

   public void AllBtnDisable()
    {
        // Index 3 gets the same art as index 1 because check and call take turns in the same
        // place, with only one shown at a time.
        uMenu[0].normalSprite = "ig_bet_btn1_disable";
        uMenu[1].normalSprite = "ig_bet_btn2_disable";
        uMenu[2].normalSprite = "ig_bet_btn3_disable";
        uMenu[3].normalSprite = "ig_bet_btn2_disable";
        uMenu[4].normalSprite = "ig_bet_btn4_disable";
        uMenu[5].normalSprite = "ig_bet_btn5_disable";

        uMenu[0].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn1_disable";
        uMenu[1].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_disable";
        uMenu[2].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn3_disable";
        uMenu[3].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_disable";
        uMenu[4].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn4_disable";
        uMenu[5].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn5_disable";
    }

    public void AllBtnNormal()
    {
        uMenu[0].normalSprite = "ig_bet_btn1_normal";
        uMenu[1].normalSprite = "ig_bet_btn2_normal";
        uMenu[2].normalSprite = "ig_bet_btn3_normal";
        uMenu[3].normalSprite = "ig_bet_btn2_normal";
        uMenu[4].normalSprite = "ig_bet_btn4_normal";
        uMenu[5].normalSprite = "ig_bet_btn5_normal";

        uMenu[0].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn1_normal";
        uMenu[1].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_normal";
        uMenu[2].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn3_normal";
        uMenu[3].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_normal";
        uMenu[4].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn4_normal";
        uMenu[5].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn5_normal";
    }

    /// <summary>
    /// Slides the panel to x 140 in 0.15 seconds, keeping its bottom edge on the screen's bottom
    /// edge when shown and dropping it fully below when hidden. For example, with a screen height
    /// of 720 and a BG height of 200, y becomes -(360 - 100) = -260 when shown and -(360 + 100) =
    /// -460 when hidden.
    /// </summary>
    public void SetEnablePanel(bool aOn)
    {
        float y = gPTBuffer.DiviceResolutionHeight * 0.5f;
        

        if (aOn)
        {
            y = -(y - m_BG.height * 0.5f);
            TweenPosition.Begin(this.gameObject, 0.15f, new Vector3(140.0f, y));
        }
        else
        {
            y = -(y + m_BG.height * 0.5f);
            TweenPosition.Begin(this.gameObject, 0.15f, new Vector2(140.0f, y));
        }
    }

    /// <summary>
    /// Only the off case does anything; buttons are turned on one at a time through the EnableBet
    /// methods.
    /// </summary>
    public void EnableMenu(bool onOff)
    {
        if (!onOff)
        {
            EnableBetDie(false);
            EnableBetCheck(false);
            EnableBetAnte(false);
            EnableBetCall(false);
            EnableBetHalf(false);
            EnableBetDouble(false);
        }
    }

    /// <summary>
    /// Must run before the other EnableBet calls, because AllBtnNormal and AllBtnDisable reset the
    /// sprites of all six buttons and would undo any earlier per-button change.
    /// </summary>
    public void EnableBetDie(bool onOff)
    {
        if (onOff)
            AllBtnNormal();
        else
            AllBtnDisable();

        uMenu[(int)BUTTON_IMDEX.DIE].enabled = onOff;
        GS_BtnVisible(onOff, 0);
    }

    public void EnableBetCheck(bool onOff)
    {
        // Allowing check puts the check button in the shared place and hides call. Refusing it
        // shows the call object and leaves both slots 1 and 3 off, so a following EnableBetCall
        // decides whether call lights up.
        if (onOff)
        {
            uMenu[(int)BUTTON_IMDEX.CHECK].normalSprite = "ig_bet_btn2_normal";
            uMenu[(int)BUTTON_IMDEX.CALL].normalSprite = "ig_bet_btn2_normal";

            uMenu[(int)BUTTON_IMDEX.CHECK].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_normal";
            uMenu[(int)BUTTON_IMDEX.CALL].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_normal";

            m_IsCheck = true;
            uMenu[(int)BUTTON_IMDEX.CHECK].gameObject.SetActive(true);
            uMenu[(int)BUTTON_IMDEX.CALL].gameObject.SetActive(false);
            GS_BtnVisible(onOff, 1);
            GS_BtnVisible(!onOff, 3);
        }
        else
        {
            uMenu[(int)BUTTON_IMDEX.CHECK].normalSprite = "ig_bet_btn2_disable";
            uMenu[(int)BUTTON_IMDEX.CALL].normalSprite = "ig_bet_btn2_disable";
            uMenu[(int)BUTTON_IMDEX.CHECK].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_disable";
            uMenu[(int)BUTTON_IMDEX.CALL].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_disable";

            m_IsCheck = false;
            uMenu[(int)BUTTON_IMDEX.CALL].gameObject.SetActive(true);
            uMenu[(int)BUTTON_IMDEX.CHECK].gameObject.SetActive(false);
            GS_BtnVisible(onOff, 3);
            GS_BtnVisible(onOff, 1);
        }
        uMenu[(int)BUTTON_IMDEX.CHECK].enabled = onOff;
    }
    public void EnableBetAnte(bool onOff)
    {
        if (onOff)
        {
            uMenu[(int)BUTTON_IMDEX.BET].normalSprite = "ig_bet_btn3_normal";
            uMenu[(int)BUTTON_IMDEX.BET].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn3_normal";
        }
        else
        {
            uMenu[(int)BUTTON_IMDEX.BET].normalSprite = "ig_bet_btn3_disable";
            uMenu[(int)BUTTON_IMDEX.BET].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn3_disable";
        }
        uMenu[(int)BUTTON_IMDEX.BET].enabled = onOff;
        GS_BtnVisible(onOff, 2);
    }

    public void EnableBetCall(bool onOff)
    {
        if (onOff)
        {
            uMenu[(int)BUTTON_IMDEX.CALL].normalSprite = "ig_bet_btn2_normal";
            uMenu[(int)BUTTON_IMDEX.CALL].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_normal";
        }
        else
        {
            uMenu[(int)BUTTON_IMDEX.CALL].normalSprite = "ig_bet_btn2_disable";
            uMenu[(int)BUTTON_IMDEX.CALL].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn2_disable";
        }
        uMenu[(int)BUTTON_IMDEX.CALL].enabled = onOff;
        GS_BtnVisible(onOff, 3);
    }

    public void EnableBetHalf(bool onOff)
    {
        if (onOff)
        {
            uMenu[(int)BUTTON_IMDEX.HALF].normalSprite = "ig_bet_btn4_normal";
            uMenu[(int)BUTTON_IMDEX.HALF].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn4_normal";
        }
        else
        {
            uMenu[(int)BUTTON_IMDEX.HALF].normalSprite = "ig_bet_btn4_disable";
            uMenu[(int)BUTTON_IMDEX.HALF].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn4_disable";
        }
        uMenu[(int)BUTTON_IMDEX.HALF].enabled = onOff;
        GS_BtnVisible(onOff, 4);
    }

    public void EnableBetDouble(bool onOff)
    {
        if (onOff)
        {
            uMenu[(int)BUTTON_IMDEX.DOUBLE].normalSprite = "ig_bet_btn5_normal";
            uMenu[(int)BUTTON_IMDEX.DOUBLE].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn5_normal";
        }
        else
        {
            uMenu[(int)BUTTON_IMDEX.DOUBLE].normalSprite = "ig_bet_btn5_disable";
            uMenu[(int)BUTTON_IMDEX.DOUBLE].gameObject.GetComponent<UISprite>().spriteName = "ig_bet_btn5_disable";
        }
        uMenu[(int)BUTTON_IMDEX.DOUBLE].enabled = onOff;
        GS_BtnVisible(onOff, 5);
    }

    /// <summary>
    /// Each On handler builds the same message, differing only in nBETSTAT: it carries player 0's
    /// serial and the current step. Each then disables every button, so one turn sends one action.
    /// </summary>
    public void OnBetAnte()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP    = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_BBING;
        send.send();

        EnableMenu(false);
    }

    public void OnBetCall()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_CALLING;
        send.send();

        EnableMenu(false);
    }
    /// <summary>
    /// Sends the same message as OnBetCall.
    /// </summary>
    public void OnAutoBetCall()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_CALLING;
        send.send();

        EnableMenu(false);
    }

    
    public void OnBetCheck()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP    = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_CHECK;
        send.send();

        EnableMenu(false);
    }

    public void OnBetDie()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_BASICFOLD;
        send.send();

        EnableMenu(false);

        // Only the fold handler marks the local player as out in GameMain.
        GameMain.Instance.GS_isDie = true;
    }

    public void OnBetDouble()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP    = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_DDADANG;
        send.send();

        EnableMenu(false);
    }

    public void OnBetFull()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_ALLIN;
        send.send();

        EnableMenu(false);
    }

    public void OnBetHalf()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP    = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_HALF;
        send.send();

        EnableMenu(false);
    }

    /// <summary>
    /// Sends the same message as OnBetHalf.
    /// </summary>
    public void OnAutoBetHalf()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_HALF;
        send.send();

        EnableMenu(false);
    }

    

    public void OnBetQuarter()
    {
        S_USERBATTING send = new S_USERBATTING();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.nSTEP    = GameMain.Instance.GetStep();
        send.nBETSTAT = (ushort)PLAYBETTING_TYPE.BATTING_28_DPADA;
        send.send();

        EnableMenu(false);
    }

    /// <summary>
    /// A null state zeroes the pot and blind labels but leaves the call label and m_CallMoney as
    /// they were.
    /// </summary>
    public void UpdateUI(stGAMESTATE aGameState = null)
    {
        if (aGameState == null)
        {
            m_LPot.text = "0";
            m_LPot2.text = "0";
            m_LBlind.text = "0";
            return;
        }

        // With call 100 and total 1000, m_LPot shows 100 + (1000 + 100) = 1200 and m_LPot2 shows
        // 100 + 1100 / 2 = 650.
        m_LPot.text = Function.GetMoney(aGameState.nCallMoney + (aGameState.nTotalBetMoney + aGameState.nCallMoney), false, false);
        m_LCallMoney.text = Function.GetMoney(aGameState.nCallMoney, false, false);
        m_LBlind.text = Function.GetMoney(aGameState.nAnteMoney, false, false);
        m_LPot2.text = Function.GetMoney(aGameState.nCallMoney + ((aGameState.nTotalBetMoney + aGameState.nCallMoney) / 2), false, false);

        m_CallMoney = aGameState.nCallMoney;

        // The call slot switches its child labels by name, so those three children must exist
        // under m_On. A positive call shows the amount and its title, and zero shows only
        // L_Title_On.
        if (m_BtnVisible[3].m_On.activeInHierarchy)
        {
            if (aGameState.nCallMoney > 0)
            {
                m_BtnVisible[3].m_On.transform.FindChild("L_Title_On").gameObject.SetActive(false);
                m_BtnVisible[3].m_On.transform.FindChild("L_Money").gameObject.SetActive(true);
                m_BtnVisible[3].m_On.transform.FindChild("L_Title").gameObject.SetActive(true);
            }
            else
            {
                m_BtnVisible[3].m_On.transform.FindChild("L_Title_On").gameObject.SetActive(true);
                m_BtnVisible[3].m_On.transform.FindChild("L_Money").gameObject.SetActive(false);
                m_BtnVisible[3].m_On.transform.FindChild("L_Title").gameObject.SetActive(false);
            }
        }
        else
        {
            // When the call slot is not on screen, it is forced to its off object.
            GS_BtnVisible(false, 3);
        }
    }
}
