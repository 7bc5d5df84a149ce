/*
 * Runs the jackpot ceremony overlay: ShowLolingJackPot turns the window on, stores the winner's
 * name and money text, plays a Spine jackpot animation chosen by the hand rank, fills and reveals
 * the card faces, and starts the chip-digit animators. Card sprites are built by NewCardFrame and
 * CardSpriteNameChange from a frame number 1..52. Set_Chip_Animation hands each chip animator one
 * digit of the jackpot amount, and ChipAniEnd counts the callbacks to switch on the thousands
 * separators in turn. The name label and the money label appear on delayed Invoke timers. Reset
 * pushes the Spine mesh back, hides cards and labels, and closes the window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CeremonyMgr : MonoBehaviour {

    public static CeremonyMgr  Instance;

    public GameObject S_BgLine;
    public GameObject Card_Panel;
    public GameObject SK_Jackpot;

    /// <summary>
    /// Parallel per-card arrays: index i in m_Card and in each sprite array refers to the same card
    /// slot, so all of them need at least as many entries as m_Card.
    /// </summary>
    public GameObject [] m_Card;
    public UISprite [] m_Card_S_A;
    public UISprite [] m_Card_S_Art;
    public UISprite [] m_Card_S_Mark;
    public UISprite [] m_Card_S_MarkArt;

    public Spine.Unity.SkeletonAnimation m_JackpotSpine;

    public Animator [] Chip_Ani;

    /// <summary>
    /// Stored so the chip digits can be taken from its decimal string.
    /// </summary>
    private long m_JackpotMoney;
    private string userNick = string.Empty;
    private string winMoney = string.Empty;

    public UISprite [] m_SMoneyCommaArray;

    public UILabel m_LName;
    public UILabel m_LAddMoney;
    public UITexture m_TIcon;
    public UISprite m_IconFrame;

    /// <summary>
    /// Counts ChipAniEnd calls with bActive true since the last ShowLolingJackPot, and decides
    /// which comma sprites are shown.
    /// </summary>
    int chipEndCnt = 0;

	void Awake ()
	{
        // The labels and the icon start hidden, so nothing shows until ShowLolingJackPot enables
        // them.
        Instance = this;
        m_LName.gameObject.SetActive(false);
        m_LAddMoney.gameObject.SetActive(false);
        m_TIcon.enabled = false;
        m_IconFrame.enabled = false;
	}

	void Start () 
	{
        EnableWindow(false);
	}

    public void Reset()
    {
        // A sorting order of -100 puts the jackpot Spine mesh behind the other renderers;
        // ShowLolingJackPot raises it to 41 while the ceremony runs.
        m_JackpotSpine.gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
        for (int i = 0; i < m_Card.Length; i++)
        {
            m_Card[i].SetActive(false);
        }

        m_LName.gameObject.SetActive(false);
        m_LAddMoney.gameObject.SetActive(false);

        EnableWindow(false);
    }

    void EnableWindow(bool onOff)
    {
        S_BgLine  .SetActive(onOff) ;
        Card_Panel.SetActive(onOff) ;
        SK_Jackpot.SetActive(onOff) ; 
    }

    /// <summary>
    /// cFrame must hold at least four entries for the first loop, and at least m_Card.Length
    /// entries for Open_Card. The money string is shown as given, while aMoney drives the chip
    /// digits.
    /// </summary>
    public void ShowLolingJackPot(string nick, UITexture img, long aMoney, JOKBO jokbo, int [] cFrame, string money)
    {
        EnableWindow(true);

        m_JackpotMoney = aMoney;

        m_TIcon.enabled = true;
        m_IconFrame.enabled = true;

        m_TIcon.mainTexture = img.mainTexture;

        userNick = nick;
        winMoney = money;

        // 잭팟 스킨 효과.
        string aniSkin = string.Empty;
        switch (jokbo)
        {
            case JOKBO._MADE_TH : aniSkin = "jackpot_third" ; break;          
            case JOKBO._MADE_SE : aniSkin = "jackpot_second"; break;
            case JOKBO._MADE_G  : aniSkin = "jackpot_golf"  ; break;                
        }
        m_JackpotSpine.state.SetAnimation(0, aniSkin, false);
        m_JackpotSpine.gameObject.GetComponent<MeshRenderer>().sortingOrder = 41;

        // Card faces are set before Open_Card shows the card objects, so a card never appears with
        // stale sprites.
        for (int i = 0; i < 4; i++)
        {
            NewCardFrame(i, cFrame[i]);
        }
        StartCoroutine(Open_Card(cFrame));        

        // Cleared before the animators start, so the comma thresholds in ChipAniEnd count only
        // this ceremony.
        chipEndCnt = 0;

        for (int i = 0; i < Chip_Ani.Length; i++)
        {
            if (Chip_Ani[i].gameObject.activeSelf == false)
            {
                Chip_Ani[i].gameObject.SetActive(true);
                Chip_Ani[i].gameObject.GetComponent<ChipAniEvent>().ChipInitialize();
            }
        }
        // The separators stay hidden until enough chip animations report back through ChipAniEnd.
        for (int i = 0, cnt = m_SMoneyCommaArray.Length; i < cnt; i++)
        {
            m_SMoneyCommaArray[i].enabled = false;
        }

        char [] chipNum = m_JackpotMoney.ToString().ToCharArray();
        Set_Chip_Animation(chipNum, Chip_Ani);
        // The nickname appears after 0.16 s and the win amount after 3 s, both through the stored
        // userNick and winMoney.
        Invoke("ShowNickName", 0.16f);
        Invoke("ShowWinMoney", 3.0f);
    }

    void ShowNickName()
    {
        m_LName.gameObject.SetActive(true);
        m_LName.text = userNick;
    }
    
    void ShowWinMoney()
    {
        m_LAddMoney.gameObject.SetActive(true);
        m_LAddMoney.text = winMoney;
    }
    
    /// <summary>
    /// Waits 0.5 s, then shows one card every 0.1 s; with four cards the last one appears about 0.8
    /// s after the call.
    /// </summary>
    IEnumerator Open_Card(int [] cFrame)
    {
        int cardTemp = 0;

        yield return new WaitForSeconds(0.5f);

        while (cardTemp < m_Card.Length)
        {
            m_Card[cardTemp].SetActive(true);
            NewCardFrame(cardTemp, cFrame[cardTemp]);
            yield return new WaitForSeconds(0.1f);
            ++cardTemp;
        }
    }

    /// <summary>
    /// Frames 1..13, 14..26, 27..39 and 40..52 select four sprite groups, and the rank is the frame
    /// minus 0, 13, 26 or 39. For example, frame 30 gives rank 4, mark "ig_card_t_r_4" and suit art
    /// "ig_card_s_d". A frame of 0 or above 52 leaves the slot's sprites unchanged.
    /// </summary>
    private void NewCardFrame(int idx, int aFrame)
    {
        if (aFrame > 0 && aFrame < 14)
        {
            int ms = aFrame;
            m_Card_S_Mark[idx].spriteName = "ig_card_t_b_" + ms;
            m_Card_S_MarkArt[idx].spriteName = "ig_card_s_c";
            CardSpriteNameChange(idx, ms, "b", "c");
        }
        else if (aFrame > 13 && aFrame < 27)
        {
            int ds = aFrame - 13;
            m_Card_S_Mark[idx].spriteName = "ig_card_t_r_" + ds;
            m_Card_S_MarkArt[idx].spriteName = "ig_card_s_h";
            CardSpriteNameChange(idx, ds, "r", "h");

        }
        else if (aFrame > 26 && aFrame < 40)
        {
            int hs = aFrame - 26;
            m_Card_S_Mark[idx].spriteName = "ig_card_t_r_" + hs;
            m_Card_S_MarkArt[idx].spriteName = "ig_card_s_d";
            CardSpriteNameChange(idx, hs, "r", "d");
        }
        else if (aFrame > 39 && aFrame < 53)
        {
            int ss = aFrame - 39;
            m_Card_S_Mark[idx].spriteName = "ig_card_t_b_" + ss;
            m_Card_S_MarkArt[idx].spriteName = "ig_card_s_s";
            CardSpriteNameChange(idx, ss, "b", "s");
        }
    }

    /// <summary>
    /// Both sprites are hidden first, so exactly one of them is enabled afterwards. Ranks 11, 12
    /// and 13 use the face art with the colour letter aType1; any other rank uses the suit sprite
    /// named by aType2.
    /// </summary>
    private void CardSpriteNameChange(int idx, int aCardIdx, string aType1, string aType2)
    {
        m_Card_S_Art[idx].enabled = false;
        m_Card_S_A[idx].enabled = false;

        if (aCardIdx == 11)
        {
            m_Card_S_Art[idx].enabled = true;
            m_Card_S_Art[idx].spriteName = "ig_card_b_" + aType1 + "_j";
        }
        else if (aCardIdx == 12)
        {
            m_Card_S_Art[idx].enabled = true;
            m_Card_S_Art[idx].spriteName = "ig_card_b_" + aType1 + "_q";
        }
        else if (aCardIdx == 13)
        {
            m_Card_S_Art[idx].enabled = true;
            m_Card_S_Art[idx].spriteName = "ig_card_b_" + aType1 + "_k";
        }
        else
        {
            m_Card_S_A[idx].enabled = true;
            m_Card_S_A[idx].spriteName = "ig_card_b_" + aType2;
        }

    }

    /// <summary>
    /// Digits are assigned from the end of the array, so animator 0 gets the least significant
    /// digit. nn is i + 10 while digits remain and keeps its last value afterwards. tempBool turns
    /// false at the first animator past the digits and stays false. For 1234 and six animators,
    /// animators 0..3 get '4','3','2','1' with nn 10..13 and true, and animators 4 and 5 get '0'
    /// with nn 13 and false.
    /// </summary>
    public void Set_Chip_Animation(char [] chip, Animator [] ani)
    {
        bool tempBool = true;
        int nn = 0;

        int endCnt = 0;

        endCnt = chip.Length - 1;

        for (int i = 0; i < ani.Length; i++)
        {
            if (ani[i].gameObject.activeSelf == false)
            {
                ani[i].gameObject.SetActive(true);                
            }            

            if (i > chip.Length - 1)
            {
                tempBool = false;
            }
            else
            {
                nn = i + 10;
            }

            // Once the digits run out, endCnt is negative and the animator is padded with '0'.
            if (endCnt < 0)
            {
                ani[i].GetComponent<ChipAniEvent>().SetChipNum(this.gameObject, '0', nn, tempBool);
            }
            else
            {
                ani[i].GetComponent<ChipAniEvent>().SetChipNum(this.gameObject, chip[endCnt], nn, tempBool);
            }
            endCnt--;
        }
    }

    public void ChipAniEnd(bool bActive)
    {
        if (bActive)            
        {
            chipEndCnt++;
            // Comma sprite 0 appears on the 4th call, sprite 1 on the 7th and sprite 2 on the
            // 10th; m_SMoneyCommaArray needs three entries once the count passes 9.
            if (chipEndCnt > 3)
            {
                m_SMoneyCommaArray[0].enabled = true;
            }

            if (chipEndCnt > 6)
            {
                m_SMoneyCommaArray[1].enabled = true;
            }

            if (chipEndCnt > 9)
            {
                m_SMoneyCommaArray[2].enabled = true;
            }
        }
    }
}
