/*
 * Runs the fortune-cookie popup as a chain of Spine and Animator events. BgAniStart shows the
 * blind and the background, and HandAniEnd reacts to named Spine events to start the title, switch
 * to looping animations and open the scroll. CookieOpen shuffles the cookies into slots, and
 * SelectCookie stores the pick and sends the request. SetMoney locks the choice and stores the
 * prize, ShowChip and LightMoveStart reveal the prize and credit it, and PopupClose resets
 * everything.
 */
using UnityEngine;
using System.Linq;
using Spine.Unity;

public class FortuneManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake; FortuneEvent and CookieItem reach the popup through this static reference.
    /// </summary>
    public static FortuneManager Instance;

    public UISprite S_Blind;
    /// <summary>
    /// The prize amount: SetMoney stores it, ShowChip displays it and LightMoveStart adds it to the
    /// player's money.
    /// </summary>
    long gainMoney;

    public GameObject Spine_Obj;
    public SkeletonAnimation Bg_Ani;
    public SkeletonAnimation Title_Ani;
    public SkeletonAnimation Scroll_Ani;

    public Animator ScrollText;
    public UILabel L_Scroll_Text;
    public UILabel L_Winning_Text;
    public UILabel L_Winning_Text_Fx;

    public Animator Cookie_Fx;

    public GameObject Cookie_Obj;
    public GameObject[] Cookie_Item;
    public GameObject Cookie_Chip;
    public GameObject Cookie_Light;

    public GameObject ChipObj;

    /// <summary>
    /// The slot reported by the pressed cookie, not a position in Cookie_Item.
    /// </summary>
    int Select_Cookie_Idx;
    public Animator Close_Ani;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
                
    }

    /// <summary>
    /// Returns true while the blind is shown, which means the popup is open. If the close button
    /// object is active at that moment, the popup is also closed.
    /// </summary>
    public bool CheckShowPopup()
    {
        if(S_Blind.gameObject.activeSelf)
        {            
            if(Close_Ani.gameObject.activeSelf)
            {
                PopupClose();    
            }

            return true;
        }

        return false;
    }

    public void BgAniStart()
    {
        S_Blind.gameObject.SetActive(true);
        // The blind is stretched to the device height stored in gPTBuffer.
        S_Blind.height = gPTBuffer.DiviceResolutionHeight;

        Spine_Obj.gameObject.SetActive(true);

        // The background draws at order 84 and the title and scroll draw at 86, so both appear
        // over it. Each is set back to -1 when the event of its end animation arrives.
        Bg_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 84;
        Bg_Ani.state.SetAnimation(0, "start", false);

        // This subscription is removed in HandAniEnd once the background's end event arrives.
        Bg_Ani.state.Event += HandAniEnd;

        GameSceneManager.Instance.ChangeSpineSkin(Title_Ani);
    }

    public void SetMoney(long money)
    {
        gainMoney = money;

        for(int i=0; i<Cookie_Item.Length; i++)
        {
            // Every collider is turned off, so no second cookie can be pressed after the result.
            Cookie_Item[i].GetComponent<CookieItem>().SetBoxCollider(false);

            // The slots are a permutation, so exactly one cookie matches the stored slot and gets
            // Select; every other cookie gets Disable.
            if(Select_Cookie_Idx != Cookie_Item[i].GetComponent<CookieItem>().GetIndex())
            {
                Cookie_Item[i].GetComponent<CookieItem>().Disable();
            }
            else
            {
                Cookie_Item[i].GetComponent<CookieItem>().Select();
            }
        }

        Title_Ani.state.SetAnimation(0, "hold", true);
        Scroll_Ani.state.SetAnimation(0, "close", false);
        ScrollText.SetBool("close", true);

        Close_Ani.gameObject.SetActive(false);
    }

    public void CookieOpen()
    {
        Cookie_Obj.SetActive(true);

        int[] RandomIdx = new int[Cookie_Item.Length];

        // This is a rejection shuffle. Each position draws a slot from 0 to Length-1, and if the
        // slot repeats an earlier one, i-- and break make the loop's i++ retry the same position.
        // Example with five cookies: RandomIdx starts {3,0}, the third draw is 3, so position 2
        // draws again until it gets 1, 2 or 4. The redraw inside the inner loop is overwritten by
        // the retry's first draw.
        for(int i=0; i<Cookie_Item.Length; i++)
        {
            int Idx = Random.RandomRange(0, Cookie_Item.Length);
            RandomIdx[i] = Idx;

            for(int j=0; j<i; j++)
            {
                if(RandomIdx[i] == RandomIdx[j])
                {
                    Idx = Random.RandomRange(0, Cookie_Item.Length);
                    RandomIdx[i] = Idx;

                    i--;
                    break;
                }
            }
        }

        for(int i=0; i<Cookie_Item.Length; i++)
        {
            Cookie_Item[i].GetComponent<CookieItem>().SetMove(RandomIdx[i]);
        }

        // The 0.3 second delay matches the duration of the slide tween in CookieItem.SetMove.
        Invoke("ScrollAniStart", 0.3f);
    }

    void ScrollAniStart()
    {
        Scroll_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 86;
        Scroll_Ani.state.SetAnimation(0, "start", false);

        // Each call adds HandAniEnd to the scroll state, and the scroll's end event removes it
        // again.
        Scroll_Ani.state.Event += HandAniEnd;
    }

    public void SelectCookie(int idx)
    {
        // SetMoney compares cookies against this slot, so SelectCookie must run before SetMoney.
        // This method only sends the request.
        Select_Cookie_Idx = idx;

        MainHomeSocketProcess.Instance.Req_ForTuneCookie();
    }

    public void ShowChip()
    {
        Cookie_Chip.SetActive(true);

        Scroll_Ani.state.SetAnimation(0, "open_2", false);
        ScrollText.SetBool("close", false);
        L_Winning_Text.text = Function.GetMoney(gainMoney, false, false);
        L_Winning_Text_Fx.text = Function.GetMoney(gainMoney, false, false);

        // Formats language entry 1703 with the grouped prize amount.
        L_Scroll_Text.text = string.Format(GameSceneManager.Instance.LanguageConvert(1703), Function.GetMoney(gainMoney, false, false));
    }

    public void ShowLight()
    {
        Cookie_Light.SetActive(true);
    }

    public void LightMoveStart()
    {
        // Both tweens move the light to the chip object's world position over 0.2 seconds. The
        // money is credited only when the horizontal tween completes.
        LeanTween.moveY(Cookie_Light, ChipObj.transform.position.y, 0.2f).setEaseOutQuad();
        LeanTween.moveX(Cookie_Light, ChipObj.transform.position.x, 0.2f).setEaseOutCirc().setOnComplete(()=>
        {
            // stMyInfo is the shared static player record in gPTBuffer. The home interface is
            // refreshed right after so the new total shows.
            gPTBuffer.stMyInfo.nMONEY += gainMoney;
            MainHomeInterface_New.Instance.UpdateMainHomeInterface();
        });
    }

    public void PopupClose()
    {
        for(int i=0; i<Cookie_Item.Length; i++)
        {
            Cookie_Item[i].GetComponent<CookieItem>().Init();
        }

        Cookie_Obj.SetActive(false);
        Bg_Ani.state.SetAnimation(0, "end", false);
        Title_Ani.state.SetAnimation(0, "end", false);
        Scroll_Ani.state.SetAnimation(0, "end", false);
        ScrollText.SetBool("open", false);
        Cookie_Chip.SetActive(false);
        Close_Ani.gameObject.SetActive(false);

        // Asks the server for fresh user info once the popup closes.
        MainHomeSocketProcess.Instance.Req_UserInfo();

        MainHomePopupManager.Instance.Spine_HandAni.gameObject.SetActive(false);
    }


    public void HandAniEnd(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // e.ToString() gives the event name and e.Int selects the stage. Value 2 switches to
        // looping animations, cleans up after "end" and shows the close button after "open". Value
        // 3 during the background "start" starts the title and the cookie effect. Each state's
        // ToString() is compared with animation names to decide which stage applies.
        if(e.ToString() == "fortune_bg")
        {
            if(e.Int == 2)
            {
                //반복
                if(Bg_Ani.state.ToString() == "start")
                {
                    Bg_Ani.state.SetAnimation(0, "replay", true);
                }
                else if(Bg_Ani.state.ToString() == "replay")
                {

                }
                else if(Bg_Ani.state.ToString() == "end")
                {
                    Bg_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
                    // Removing the handler here pairs with the subscription in BgAniStart, so a
                    // later BgAniStart does not add a second copy.
                    Bg_Ani.state.Event -= HandAniEnd;
                    S_Blind.gameObject.SetActive(false);
                    Spine_Obj.gameObject.SetActive(false);
                }
            }

            if(e.Int == 3)
            {
                if(Bg_Ani.state.ToString() == "start")
                {
                    Title_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 86;
                    Title_Ani.state.SetAnimation(0, "start", false);

                    // The title's handler is added here and removed again on the title's end
                    // event.
                    Title_Ani.state.Event += HandAniEnd;
                    Cookie_Fx.gameObject.SetActive(true);
                }
            }
        }
        else if(e.ToString() == "fortune_title")
        {
            if(e.Int == 2)
            {
                //반복
                if(Title_Ani.state.ToString() == "start")
                {
                    Title_Ani.state.SetAnimation(0, "replay", true);
                }
                else if(Title_Ani.state.ToString() == "replay")
                {

                }
                else if(Title_Ani.state.ToString() == "end")
                {
                    Title_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
                    Title_Ani.state.Event -= HandAniEnd;

                }
                else if(Title_Ani.state.ToString() == "hold")
                {

                }
            }
        }
        else if(e.ToString() == "fortune_scroll")
        {
            if(e.Int == 2)
            {
                if(Scroll_Ani.state.ToString() == "start")
                {
                    // Opening the scroll also starts the text animation and fills the text with
                    // language entry 1702.
                    Scroll_Ani.state.SetAnimation(0, "open", false);
                    ScrollText.SetBool("open", true);
                    L_Scroll_Text.text = GameSceneManager.Instance.LanguageConvert(1702);
                }
                else if(Scroll_Ani.state.ToString() == "close")
                {

                }
                else if(Scroll_Ani.state.ToString() == "end")
                {
                    Scroll_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
                    Scroll_Ani.state.Event -= HandAniEnd;
                }
                else if(Scroll_Ani.state.ToString() == "open")
                {
                    // The close button appears only after the scroll's open event, so
                    // CheckShowPopup can close the popup only from then on.
                    Close_Ani.gameObject.SetActive(true);
                }

            }
        }
    }
}
