/*
 * Drives the main lobby screen. On wake it records itself as the shared instance and sends a
 * profile request, and on start it may show a one-time all-in message and register for push
 * messages. Other code then calls in to fill the top bar from the player info buffer, to play the
 * jackpot chip counter, and to switch the mini-slot widget between countdown, "Spin Now" and
 * "Close". The jackpot chips report back through ChipAniEnd, which reveals the thousands commas as
 * the count of finished chips grows. Slot timing runs on string-named coroutines, so the start and
 * stop names must match.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine.UI;


public class MainHomeInterface_New : MonoBehaviour {

    public static MainHomeInterface_New Instance;

    [Serializable]
    public class TopRes
    {
        public UITexture m_TIcon;
        public UILabel m_LName;
        public UILabel m_LLevel;
        public GameObject m_LMoney;
        public GameObject m_LCandy;

        public UILabel l_Fortune;
        public UILabel l_Slot;

        public GameObject spine_loading;
    }
    public TopRes m_TopRes = new TopRes();

    [Serializable]
    public class CenterRes
    {
        public UILabel m_LJackPotMoney;
        public UILabel m_LFreeCoinCount;
        public UILabel m_LMiniSlotCount;
        public UILabel m_LFriendOnCount;
    }
    public CenterRes m_CenterRes = new CenterRes();

    [Serializable]
    public class ChannelList
    {
        public UILabel m_LTitle;
        public UILabel m_LUserCount;
        public int m_Level;
        public int m_Num;
        public string m_Name;
        public int m_Limit;
    }
    public List<ChannelList> m_ChannelList = new List<ChannelList>();
    //chip 애니메이션
    public Animator[] Chip_Ani;
    public UISprite[] m_CommaArray;

    //mini slot 남은시간.
    private int remainSeconds;
    public GameObject Slot_Obj;
    public UILabel Slot_Close;
    public UILabel[] Slot_Num;
    public Spine.Unity.SkeletonAnimation Slot_Ani;

    public Spine.Unity.SkeletonAnimation JackPot_Ani;

    public long JackPotMoney;


    /// <summary>
    /// Counts the active chips that have finished animating since the last JackpotMoney call, and
    /// decides which commas are shown.
    /// </summary>
    private int chipEndCnt = 0;

    void Awake()
    {
        Instance = this;
        // The profile request is sent from Awake, so it goes out before Start runs and before any
        // Update.
        ReqProfile();
    }

    public void ReqProfile()
    {
        new S_GETPROFILE()
        {
            id = gPTBuffer.stMyInfo.szID
        }.send();
    }

    void Start()
    {
        // 마스터 볼륨이 0보다 높을 시 "187. ALLIN 대박 MSG"를 표시(Popup Set 포함) 한다.
        if(Config.getFloat(CONFIGIDX.OPTION_VOLUME) > 0 && gPTBuffer.freeAllinFlag == true)
        {
            PANMsgBox.Instance.MessageBox(LTEXTMSG.get(LTEXTMSGIDX.ALLIN_MSG));
            // The flag is cleared so the message shows only once per set flag. If the volume is 0
            // the flag stays set and can still fire on a later Start.
            gPTBuffer.freeAllinFlag = false;
        }

        // Push registration is only attempted when no device id is stored yet, and only on Android
        // or iPhone.
        if(gPTBuffer.szPushDeviceId.Length <= 0)
        {
            if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                JavaCallTest.Instance.RegPushMsg(true);//푸시 토큰 저장.
            }
        }   
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
        }
    }

    public void UpdateMainInfomation(R_INFO_MAINHOME info)
    {
    }

    public void ChangeJackpotSpine()
    {
        GameSceneManager.Instance.ChangeSpineSkin(JackPot_Ani);
    }

    public void JackpotMoney()
    {
        ChangeJackpotSpine();

        // Chips that were hidden are turned on and reset before digits are assigned. Chips that
        // are already active are left as they are.
        for (int i = 0; i < Chip_Ani.Length; i++)
        {
            if (!Chip_Ani[i].gameObject.activeSelf)
            {
                Chip_Ani[i].gameObject.SetActive(true);
                Chip_Ani[i].gameObject.GetComponent<ChipAniEvent>().ChipInitialize();
            }
        }

        chipEndCnt = 0;

        // Commas are hidden first so ChipAniEnd can switch them back on one by one as chip
        // callbacks arrive.
        for(int i = 0, max = m_CommaArray.Length; i < max; ++i)
        {
            m_CommaArray[i].enabled = false;
        }

        char[] temp = JackPotMoney.ToString().ToCharArray();
        Set_Chip_Animation(temp, Chip_Ani);

        //임시로 3초후 끝내기
        Invoke("SetEndChip", 3f);
    }

    //임시로 3초후 끝내기
    void SetEndChip()
    {
        char[] temp = JackPotMoney.ToString().ToCharArray();

        for (int i = 0; i < Chip_Ani.Length; i++)
        {
            if (Chip_Ani[i].gameObject.activeSelf)
            {
                Chip_Ani[i].gameObject.GetComponent<ChipAniEvent>().SetEndChip(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Gives the digits out from the last character, so ani[0] gets the ones digit. For 12345
    /// across six chips: ani[0] gets '5' with num 6, ani[4] gets '1' with num 10, and ani[5] is
    /// past the digits, so it gets '0', inactive, and num stays 10.
    /// </summary>
    public void Set_Chip_Animation(char[] chip, Animator[] ani)
    {
        bool isActive = true;
        int num = 0;
        int num2 = chip.Length - 1;

        for (int i = 0; i < ani.Length; i++)
        {
            if (i > chip.Length - 1)
            {
                // Once false, isActive never turns true again. Every later chip is passed as
                // inactive.
                isActive = false;
            }
            else
            {
                num = i + 6;
            }

            if (num2 < 0)
            {
                ani[i].GetComponent<ChipAniEvent>().SetChipNum(this.gameObject, '0', num, isActive);
            }
            else
            {
                ani[i].GetComponent<ChipAniEvent>().SetChipNum(this.gameObject, chip[num2], num, isActive);
            }
            num2--;
        }
    }

    /// <summary>
    /// Only active chips count. With a 5-digit jackpot, five callbacks push chipEndCnt to 5, so
    /// only m_CommaArray[0] turns on. Seven digits would also turn on the second comma.
    /// </summary>
    public void ChipAniEnd(bool bActive)
    {
        if (bActive)
        {
            chipEndCnt++;

            if (chipEndCnt > 3)
            {
                m_CommaArray[0].enabled = true;
            }

            if (chipEndCnt > 6)
            {
                m_CommaArray[1].enabled = true;
            }

            if (chipEndCnt > 9)
            {
                m_CommaArray[2].enabled = true;
            }
        }
    }

    public void UpdateMainHomeInterface()
    {
        MainHomeChannelInfo.Instance.UpdateServerInfo(null);

       

        // isBot 0 loads the social profile picture through a callback named SetProfileImg. isBot 1
        // loads a bot image by nickname. Any other value leaves the icon unchanged.
        if (gPTBuffer.stMyInfo.isBot == 0)
        {
            FBManager.Instance.getProfileImg(gameObject, "SetProfileImg");
        }
        else if (gPTBuffer.stMyInfo.isBot == 1)
        {
            SetBotProfileImg(gPTBuffer.stMyInfo.szNick);
        }

        m_TopRes.m_LName.text = gPTBuffer.stMyInfo.szNick;
        m_TopRes.m_LLevel.text = "Lv." + gPTBuffer.stMyInfo.nLV;
        // The level label is placed 5 units to the right of the name label's current width, so the
        // name text must be set first.
        m_TopRes.m_LLevel.transform.localPosition = new Vector2(m_TopRes.m_LName.width + 5, 0);
        // Money and cash roll to their new values over 0.6 seconds rather than jumping.
        m_TopRes.m_LMoney.GetComponent<QbRollingNumbers>().MoveToTime(gPTBuffer.stMyInfo.nMONEY, 0.6f);
        m_TopRes.m_LCandy.GetComponent<QbRollingNumbers>().MoveToTime(gPTBuffer.stMyInfo.nCASH, 0.6f);

        m_TopRes.l_Fortune.text = gPTBuffer.stMyInfo.nREMAIN_FORTUNE_CNT.ToString();
        m_TopRes.l_Slot.text = gPTBuffer.stMyInfo.nREMAIN_MINISLOT_CNT.ToString();
    }

    public void SetProfileImg(Texture profile)
    {
        m_TopRes.spine_loading.SetActive(false);

        m_TopRes.m_TIcon.mainTexture = profile;
    }

    public void SetBotProfileImg(string strNick)
    {
        m_TopRes.spine_loading.SetActive(false);

        StartCoroutine(LoadBotProfileImg(strNick));
    }

    private IEnumerator LoadBotProfileImg(string strNick)
    {
        WWW profileImg = new WWW(string.Format("http://down.gamehost.example/helper_img/{0}.png", strNick));
        yield return profileImg;
        Texture2D texBot = new Texture2D(100, 100, TextureFormat.DXT1, false);
        profileImg.LoadImageIntoTexture(texBot);
        m_TopRes.m_TIcon.mainTexture = profileImg.texture;
    }

    /// <summary>
    /// Chooses one of three slot states. With plays left and time remaining it shows a countdown.
    /// With plays left and no time it shows a red "Spin Now" and the hand animation. With no plays
    /// left it shows a black "Close". Each branch first stops whichever string-started coroutine it
    /// replaces.
    /// </summary>
    public void SetSlot()
    {
        StopCoroutine("CheckRemainTime");

        if (gPTBuffer.stMyInfo.nREMAIN_MINISLOT_CNT > 0)
        {
            // The buffer's seconds are copied into remainSeconds, which CheckRemainTime then
            // counts down on its own.
            remainSeconds = gPTBuffer.stMyInfo.nREMAIN_MINISLOT_SECONDS;

            if (remainSeconds > 0)
            {
                StopCoroutine("LoopSpinNow");

                Slot_Obj.SetActive(true);
                Slot_Close.gameObject.SetActive(false);

                StartCoroutine("CheckRemainTime");
                MainHomePopupManager.Instance.CloseHandAni();
            }
            else
            {
                Slot_Obj.SetActive(false);
                Slot_Close.gameObject.SetActive(true);
                Slot_Close.gradientTop = new Color(1.0f, 0f, 0f);
                Slot_Close.gradientBottom = new Color(1.0f, 0f, 0f);
                Slot_Close.text = "Spin Now";

                MainHomePopupManager.Instance.Spine_HandAni.gameObject.SetActive(true);
                // The hand animation is drawn at sorting order 3 so it appears above the slot
                // widget while "Spin Now" is showing.
                MainHomePopupManager.Instance.Spine_HandAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = 3;
                MainHomePopupManager.Instance.Spine_HandAni.state.SetAnimation(0, "play", false);
                


                MainHomePopupManager.Instance.SetHandAni();
                StartCoroutine("LoopSpinNow");
            }
        }
        else
        {
            StopCoroutine("LoopSpinNow");

            Slot_Obj.SetActive(false);
            Slot_Close.gameObject.SetActive(true);
            Slot_Close.gradientTop = new Color(0f, 0f, 0f);
            Slot_Close.gradientBottom = new Color(0f, 0f, 0f);
            Slot_Close.text = "Close";
            MainHomePopupManager.Instance.CloseHandAni();
        }
    }

    /// <summary>
    /// Draws the time, waits one second, then subtracts one. The value is clamped at 0, so the last
    /// value drawn never goes below 00:00.
    /// </summary>
    IEnumerator CheckRemainTime()
    {
        while (true)
        {
            SetRemainTime();

            yield return new WaitForSeconds(1.0f);

            remainSeconds -= 1;

            if (remainSeconds <= 0)
            {
                remainSeconds = 0;
                StopCoroutine("CheckRemainTime");
            }
        }
    }

    /// <summary>
    /// Shows only minutes and seconds taken from the TimeSpan text, and hours are dropped. For 125
    /// seconds the text is "00:02:05", so the four labels read 0, 2, 0, 5.
    /// </summary>
    void SetRemainTime()
    {
        TimeSpan span = TimeSpan.FromSeconds(remainSeconds);
        string remainText = span.ToString();

        string[] remainTemp = remainText.Split(':');

        char[] remainMinute = remainTemp[1].ToCharArray();
        char[] remainSecond = remainTemp[2].ToCharArray();

        Slot_Num[0].text = remainMinute[0].ToString();
        Slot_Num[1].text = remainMinute[1].ToString();
        Slot_Num[2].text = remainSecond[0].ToString();
        Slot_Num[3].text = remainSecond[1].ToString();
    }


    /// <summary>
    /// Replays the slot's "play" animation every 5 seconds until SetSlot stops it by name.
    /// </summary>
    IEnumerator LoopSpinNow()
    {
        while (true)
        {
            Slot_Ani.state.SetAnimation(0, "play", false);

            yield return new WaitForSeconds(5.0f);
        }
    }

    public void Commom_Error(R_COMMON_ERROR rCE)
    {
        // Only these two original packet numbers bring up a notice popup with the server's error
        // text. Errors from any other packet are ignored here.
        switch (rCE.orgPacketNo)
        {
            case 9007:
            case 9009:
                {
                    Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, rCE.errorMsg, null);
                }
                break;
            default:
                break;
        }
    }
}
