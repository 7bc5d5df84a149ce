/*
 * Holds the one in-game button manager, reached through the static Instance set in Awake. It
 * switches the table between bet, change and open modes. For each bet turn it works out from
 * GameMain and PlayersInfo which bet actions are allowed and passes each decision to BetButtons.
 */
using UnityEngine;

public class ButtonMgr : MonoBehaviour
{

    public enum ButtonType
    {
        BET_BTN = 0,
        CHANGE_BTN,
        OPEN_BTN
    };

    public static ButtonMgr Instance;

    public UIButton mBtnGStart;

    /// <summary>
    /// Component Reference
    /// </summary>
    public InviteButtons _InviteButton;
    public BetButtons _BetButton;
    public ChangeButtons _ChangeButton;
    public OpenButtons _OpenButton;

    public ButtonType _nType = ButtonType.BET_BTN;

    void Awake()
    {
        // Assigned in Awake so other scripts can use Instance from their own Start.
        Instance = this;
    }
	// Use this for initialization
	void Start ()
	{
	    SetUIText();

        EnableGameStartButton(false);
        SetBtnsPanel(ButtonType.BET_BTN);
    }

    /// <summary>
    /// Resets the buttons for a new game: the bet panel slides away, all bet actions are disabled
    /// and the mode returns to BET_BTN.
    /// </summary>
    public void GameInitialize()
    {
        _BetButton.SetEnablePanel(false);
        EnableBetButtons(false);
        SetBtnsPanel(ButtonType.BET_BTN);
    }
    
    void SetUIText() 
    {
    }

    /// <summary>
    /// BET_BTN only switches the change buttons off and does not slide the bet panel in. CHANGE_BTN
    /// arms m_IsChange so that one OnChange or OnStay can send.
    /// </summary>
    public void SetBtnsPanel(ButtonType type)
    {
        _nType = type;

        switch (_nType)
        {
            case ButtonType.BET_BTN:
            {
                _ChangeButton.SetEnable(false);
                break;
            }
            case ButtonType.CHANGE_BTN:
            {
                _ChangeButton.m_IsChange = true;

                _BetButton.SetEnablePanel(false);
                _ChangeButton.SetEnable(true);
                break;
            }
            case ButtonType.OPEN_BTN:
            {
                _BetButton.SetEnablePanel(false);
                _ChangeButton.SetEnable(false);
                break;
            }
        }
    }

	// 비활성화 상태안 -> 시작 버튼 
    public void EnableGameStartButton(bool onOff)
    {
        mBtnGStart.gameObject.SetActive(onOff);
    }

    public void EnableInviteButton(int nPos, bool onOff)
    {
        _InviteButton.EnableInviteButton(nPos,onOff);
    }

    public void EnableChangeButtons(bool onOff)
    {
        _ChangeButton.SetEnable(onOff);
    }


    public void SetEnableChangeMenu(int nCardCnt)
    {
        _ChangeButton.SetEnableChangeMenu(nCardCnt);
    }

    public void EnableOpenButtons(bool onOff)
    {
        _OpenButton.SetEnable(onOff);
    }

    /// <summary>
    /// Does nothing while the bet panel's object is inactive. Die is enabled first because it
    /// resets all six sprites.
    /// </summary>
    public void EnableBetButtons(bool onOff)
    {
        if (_BetButton.gameObject.activeSelf)
        {
            _BetButton.EnableMenu(onOff);
            if (!onOff)
                return;

            _BetButton.EnableBetDie(true);

            // Check and call use opposite conditions, so exactly one of them is allowed: check
            // only when the bet money and the check flag are both zero.
            if (GameMain.Instance.GetBetMoney() > 0 || GameMain.Instance.GetIsCheck() > 0)
                _BetButton.EnableBetCheck(false);
            else
                _BetButton.EnableBetCheck(true);

            if (GameMain.Instance.GetBetMoney() == 0 && GameMain.Instance.GetIsCheck() == 0)
                _BetButton.EnableBetCall(false);
            else
                _BetButton.EnableBetCall(true);


            bool bAnte = false;
            // A raceCount above zero for player 0 is required for bet, half and double.
            if (PlayersInfo.Instance.pyINFO[0].raceCount > 0)
                bAnte = true;


            if (GameMain.Instance.GetBetMoney() > 0 || bAnte == false)
                _BetButton.EnableBetAnte(false);
            else
                _BetButton.EnableBetAnte(true);

            // For example, with bet money 0, check flag 0, raceCount 1 and money 5000, the result
            // is die, check, bet, half and double on, and call off. With money 0, half and double
            // stay off.
            long lUserMoney = PlayersInfo.Instance.GetPlayerInfoMoney(0);
            if (lUserMoney <= 0)
            {
                _BetButton.EnableBetHalf(false);
                _BetButton.EnableBetDouble(false);
            }
            else
            {
                if (bAnte == false)
                {
                    _BetButton.EnableBetDouble(false);
                    _BetButton.EnableBetHalf(false);
                }
                else
                {
                    _BetButton.EnableBetDouble(true);
                    _BetButton.EnableBetHalf(true);
                }
            }
        }
    }
}
