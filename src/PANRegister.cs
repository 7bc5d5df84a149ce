/*
 * Runs a registration window. Start hides it and fills the labels with localized text.
 * EnableWindow shows or hides it and clears every input field and gender toggle each time; when
 * showing, it also fades the background sprite in through AniTickMgr. Tab moves focus through the
 * five inputs, and InfoCheck validates one field value by its kind.
 */
using UnityEngine;

public class PANRegister : MonoBehaviour
{
    public static PANRegister Instance;

    /// <summary>
    /// Field kinds InfoCheck knows; each selects its own length and character rules.
    /// </summary>
    public enum INFOCHECK
    {
        ID, PWD, EMAIL, PHONE, NICKNAME, CMND
    }

    public UILabel _lbGuide;
    public UILabel _lbID;
    public UILabel _lbID_Guide;
    public UILabel _lbMail;
    public UILabel _lbNick;
    public UILabel _lbNick_Guide;
    public UILabel _lbPassword;
    public UILabel _lbPassword_Guide;
    public UILabel _lbPasswordCheck;
    public UILabel _lbPasswordCheck_Guide;
    public UILabel _lbSex;
    public UIInput _scEditID;
    public UIInput _scEditPWD;
    public UIInput _scEditNick;
    public UIInput _scEditEMAIL;
    public UIInput _scEditPWDConfirm;
    public UIToggle _checkMan;
    public UIToggle _checkWoMan;

    /// <summary>
    /// Background sprite whose alpha is animated when the window opens.
    /// </summary>
    public UISprite sprWScreen;
    
    public string szId = string.Empty;
    public string szPwd = string.Empty;

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        EnableWindow(false);
        SetUIText();
    }

    private void SetUIText()
    {
        _lbGuide.text = LTEXTUI.get(LTEXTUIIDX.D_T_GUDIE);
        _lbID.text = LTEXTUI.get(LTEXTUIIDX.D_T_ID);
        _lbID_Guide.text = LTEXTUI.get(LTEXTUIIDX.D_T_ID_GUDIE);
        _lbMail.text = LTEXTUI.get(LTEXTUIIDX.D_T_MAIL);
        _lbNick.text = LTEXTUI.get(LTEXTUIIDX.D_T_NICK);
        _lbNick_Guide.text = LTEXTUI.get(LTEXTUIIDX.D_T_NICK_GUDIE);
        _lbPassword.text = LTEXTUI.get(LTEXTUIIDX.D_T_PASSWORD);
        _lbPassword_Guide.text = LTEXTUI.get(LTEXTUIIDX.D_T_PASSWORD_GUDIE);
        _lbPasswordCheck.text = LTEXTUI.get(LTEXTUIIDX.D_T_PASSWORD_CHECK);
        _lbPasswordCheck_Guide.text = LTEXTUI.get(LTEXTUIIDX.D_T_PASSWORD_CHECK_GUDIE);
        _lbSex.text = LTEXTUI.get(LTEXTUIIDX.D_T_SEX);
    }

    // Update is called once per frame
    void Update()
    {
        // Tab moves focus in the order ID, nickname, password, confirm, email and back to ID, one
        // step per key release because each branch is an else-if; if no field is selected, nothing
        // happens.
        if ( Input.GetKeyUp(KeyCode.Tab))
        {
            if(_scEditID.selected)
            {
                _scEditID.selected = false;
                _scEditNick.selected = true;
            }
            else if (_scEditNick.selected)
            {
                _scEditNick.selected = false;
                _scEditPWD.selected = true;
            }
            else if (_scEditPWD.selected)
            {
                _scEditPWD.selected = false;
                _scEditPWDConfirm.selected = true;
            }
            else if(_scEditPWDConfirm.selected)
            {
                _scEditPWDConfirm.selected = false;
                _scEditEMAIL.selected = true;
            }
            else if(_scEditEMAIL.selected)
            {
                _scEditEMAIL.selected = false;
                _scEditID.selected = true;
            }
        }
    }

    void SetBlendWallScreen(float blend)
    {
        // Only alpha changes; a white tint keeps the sprite's own colors.
        sprWScreen.color = new Color(1f, 1f, 1f, blend);
    }

    public void EnableWindow(bool onOff)
    {
        // When shown, panel depth 70 and z of -70 put the window in front; when hidden, depth -70
        // and z of 70 push it behind.
        gameObject.SetActive(onOff);

        if (onOff)
        {
            // 깊이를 .서 플레이되도록 한다.
            gameObject.GetComponent<UIPanel>().depth = 70;
            gameObject.transform.localPosition = new Vector3(0f, 0f, -70f);
        }
        else
        {
            // 깊이를 .끝에서 플레이되도록 한다.
            gameObject.GetComponent<UIPanel>().depth = -70;
            gameObject.transform.localPosition = new Vector3(0f, 0f, 70f);
        }

        // Inputs are cleared on both open and close, resetting both the value and the visible
        // label text, so reopening always starts empty.
        _scEditID.value = string.Empty;
        _scEditID.label.text = string.Empty;
        _scEditNick.value = string.Empty;
        _scEditNick.label.text = string.Empty;
        _scEditPWD.value = string.Empty;
        _scEditPWD.label.text = string.Empty;
        _scEditEMAIL.value = string.Empty;
        _scEditEMAIL.label.text = string.Empty;
        _scEditPWDConfirm.value = string.Empty;
        _scEditPWDConfirm.label.text = string.Empty;
        _checkMan.value = false;
        _checkWoMan.value = false;

        if (onOff)
        {
            // Starts fully transparent, then AniTickMgr blends alpha from 0 to 0.7.
            SetBlendWallScreen(0f);
            AniTickMgr.Instance.AddAniObject(sprWScreen.gameObject,false);
            AniTickMgr.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
            AniTickMgr.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgr.Instance.aniAutoDel);
        }
    }
    
    /// <summary>
    /// Lowercases the ID field's value in place, e.g. "Player1" becomes "player1".
    /// </summary>
    void ConvertIDLower()
    {
        string Str = _scEditID.value.ToLower();
        _scEditID.value = Str;
    }

    /// <summary>
    /// Returns whether szValue meets the rule for its kind, and every enum value has a case here; a
    /// null szValue throws at ToCharArray.
    /// </summary>
    bool InfoCheck(INFOCHECK eInfoType, string szValue)
    {
        char[] container;
        int i;
        int atCount;
        int dotCount;

        container = szValue.ToCharArray();

        switch (eInfoType)
        {
            case INFOCHECK.ID:
            case INFOCHECK.PWD:
                // ID and password take 4 to 12 ASCII letters or digits; "abc1" passes, while "ab"
                // and "abc_1" fail.
                if (container.Length < 4 || container.Length > 12)
                {
                    return false;
                }

                for (i = 0; i < container.Length; ++i)
                {
                    int nCode = container[i];
                                        
                    if ((nCode >= 97 && nCode <= 122) || // a ~ z
                        (nCode >= 48 && nCode <= 57) || // 0 ~ 9
                        (nCode >= 65 && nCode <= 90))   // A ~ Z
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                break;

            case INFOCHECK.NICKNAME:
                // A nickname only has to be non-empty, and any characters are accepted.
                if(container.Length == 0)
                {
                    return false;
                }
                break;

            case INFOCHECK.PHONE:
                // A phone number needs one or more ASCII digits and has no length limit.
                if (container.Length == 0)
                {
                    return false;
                }
                for (i = 0; i < container.Length; ++i)
                {
                    int nCode = container[i];

                    if (nCode >= 48 && nCode <= 57) // 전화번호는 숫자만
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                break;
            case INFOCHECK.CMND:
                // CMND needs 9 to 12 ASCII digits; "123456789" passes and "12345678" fails.
                if (container.Length == 0 || container.Length < 9 || container.Length > 12)
                {
                    return false;
                }
                for (i = 0; i < container.Length; ++i)
                {
                    int nCode = container[i];

                    if (nCode >= 48 && nCode <= 57) // 숫자만 가능
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                break;
            
            case INFOCHECK.EMAIL:
                if (container.Length == 0)
                {
                    return false;
                }

                atCount = 0;
                dotCount = 0;

                for (i = 0; i < container.Length; ++i)
                {
                    int nCode = container[i];
                    
                    if ((nCode >= 97 && nCode <= 122) || // a ~ z
                        (nCode >= 48 && nCode <= 57) || // 0 ~ 9
                        nCode == 95 ||      //_
                        nCode == 45 ||      //-
                        nCode == 64 ||      //@
                        nCode == 46 ||      //.
                        (nCode >= 65 && nCode <= 90))   // A ~ Z
                    {
                        if (nCode == 64)
                            atCount++;
                        if (nCode == 46)
                            ++dotCount;
                    }
                    else
                    {
                        return false;
                    }
                }
                if(atCount != 1 || dotCount == 0)
                {
                    return false;
                }
                break;
        }

        return true;
    }

    public void OnClose()
    {
        // Closing also clears every input through EnableWindow.
        EnableWindow(false);
    }

    public void OnManCheck()
    {

    }

    public void OnWomanCheck()
    {

    }

}
