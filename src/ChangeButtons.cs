/*
 * Runs the card-change step: a change button that sends the chosen cards and a pass button that
 * skips changing. Each sends only once per arming of m_IsChange, which ButtonMgr sets when it
 * enters change mode. SetEnable also shows or hides the turn mark and CardSelect's timer
 * background.
 */
using UnityEngine;

public class ChangeButtons : MonoBehaviour
{
    public UISprite _sprChangeBtn;
    public UILabel _lbChangeBtn;
    public UIButton _btnChange;
    public BoxCollider _boxcolChangeBtn;

    public UISprite _sprPass;
    public UILabel _lbPass;
    public UIButton _btnPass;

    public GameObject m_TurnMark;

    [HideInInspector]
    public bool m_IsChange = false;

    [HideInInspector]
    public int m_ChangeCount = -1; //체인지가 몇개 왔는지 seqno체크

    public void SetEnable(bool bIsEnable)
    {
        EnableChangeButton(bIsEnable);
        EnablePassButton(bIsEnable);

        CardSelect.Instance.TimerBG(bIsEnable);
    }

    /// <summary>
    /// A count of zero or less disables only the change button; pass keeps its state.
    /// </summary>
    public void SetEnableChangeMenu(int nSelectCardCount)
    {
        if (nSelectCardCount <= 0)
            EnableChangeButton(false);
        else
            EnableChangeButton(true);
    }

    public void EnableChangeButton(bool bIsEnalbe)
    {
        if (bIsEnalbe)
        {
            // Enabled labels are white at about 78% alpha, and disabled ones are grey at about 50%
            // alpha.
            _lbChangeBtn.color = new Color(255 / 255f, 255 / 255f, 255 / 255f, 200 / 255f);
            _btnChange.normalSprite = "ig_btn_cut_normal";
            _sprChangeBtn.spriteName = "ig_btn_cut_normal";
        }
        else
        {
            _lbChangeBtn.color = new Color(128 / 255f, 128 / 255f, 128 / 255f, 128 / 255f);
            _btnChange.normalSprite = "ig_btn_cut_disable";
            _sprChangeBtn.spriteName = "ig_btn_cut_disable";
        }

        _btnChange.isEnabled = bIsEnalbe;
    }

    public void EnablePassButton(bool bIsEnalbe)
    {
        if (bIsEnalbe)
        {
            _lbPass.color = new Color(255 / 255f, 255 / 255f, 255 / 255f, 200 / 255f);
            _btnPass.normalSprite = "ig_btn_pass_normal";
            _sprPass.spriteName = "ig_btn_pass_normal";
        }
        else
        {
            _lbPass.color = new Color(128 / 255f, 128 / 255f, 128 / 255f, 128 / 255f);
            _btnPass.normalSprite = "ig_btn_pass_normal";
            _sprPass.spriteName = "ig_btn_pass_normal";
        }

        _btnPass.isEnabled = bIsEnalbe;
        m_TurnMark.SetActive(bIsEnalbe);
    }


    public void OnChange()
    {
        if (m_IsChange == false)
        {
            return;
        }
        
        S_CARDCHANGE send = new S_CARDCHANGE();
        send.nSTEP = GameMain.Instance.GetStep();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.stUSER.szID = gPTBuffer.stMyInfo.szID;
        send.lCHANGECARD = CardPMgr.Instance.GetChangeCards(0);

        // Set to twice the number of chosen cards, so 2 chosen cards give 4.
        m_ChangeCount = CardPMgr.Instance.GetChangeCards().Count * 2;
        send.send();

        // Cleared after sending, so further clicks are ignored until change mode is entered again.
        m_IsChange = false;
        CardSelect.Instance.JokboBGVisible(false);
    }

    public void OnStay()
    {
        if (m_IsChange == false) {
            return;
        }

        S_CARDCHANGEPASS send = new S_CARDCHANGEPASS();
        send.nSTEP = GameMain.Instance.GetStep();
        send.stTURN.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.stTURN.szID = gPTBuffer.stMyInfo.szID;
        send.send();

        m_IsChange = false;
    }
}
