/*
 * Runs the shop popup, a singleton set in Awake. ShowAniStart opens it and refreshes the chip and
 * candy labels and the payment-provider list; CheckShowPopup or CloseAniStart closes it. Three
 * toggle tabs each build their product grid from AssetBundleManager.json_shop the first time they
 * are selected, laying items out three per row. Choosing a provider stores its index in
 * gPTBuffer.PGIndex. That index both filters the candy list and decides, in SetPayment, whether a
 * purchase uses Google in-app billing, only sets a flag, or opens a provider web page. The
 * purchase history panel is filled when the server reply to Req_GetPurchaseHistory reaches
 * ShopPurchaseInfo.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awoken instance; other code reaches the
    /// shop through it.
    /// </summary>
    public static ShopManager Instance;
    public Animator A_Edge;
    public UISprite Shop_Blind;

    public UILabel L_Shop_Money;
    public UILabel L_Shop_Candy;

    public GameObject[] Shop_Tab;
    /// <summary>
    /// Index of the tab that is showing (Tab_Chip sets 0, Tab_Candy 1, Tab_Activecon 2);
    /// ClickPGItem reads it to decide whether the visible list must be rebuilt.
    /// </summary>
    private int ShopTabIdx = 0;

    public GameObject Purchase_Obj;

    //PG사 리스트바
    public UIScrollView pg_ScrollView;
    public UIGrid pg_Grid;
    public GameObject pgItem;
    public GameObject AD_Obj;
    public GameObject PG_Obj;

    //샵 리스트바
    public GameObject ShopListItem;

    public UIScrollView Chip_ScrollView;
    public UIGrid Chip_Grid;
    public GameObject ChipNormalItem;
    public GameObject ChipEventItem;
    /// <summary>
    /// Build-once flag: the chip grid is built on the tab's first selection and then kept, so it
    /// does not change until ShopChipInfo is called again.
    /// </summary>
    bool b_chip = true;
    List<ShopDATA> Chip_Data = new List<ShopDATA>();

    public UIScrollView Candy_ScrollView;
    public UIGrid Candy_Grid;
    public GameObject CandyNormalItem;
    public GameObject CandyEventItem;
    bool b_candy = true;
    List<ShopDATA> Candy_Data = new List<ShopDATA>();

    public UIScrollView Activecon_ScrollView;
    public UIGrid Activecon_Grid;
    public GameObject ActiveconNormalItem;
    public GameObject ActiveconEventItem;
    bool b_activecon = true;
    List<ShopDATA> Activecon_Data = new List<ShopDATA>();

    //구매확인
    public UIScrollView Purchase_ScrollView;
    public UIGrid Purchase_Grid;
    public GameObject ShopPurchaseItem;
    public UILabel Label_PurchaseWarning;

    /// <summary>
    /// Set by SetBuying and read by OnOK; RETRY is chosen when no item code has been stored.
    /// </summary>
    private CONFIRM_TYPE _eConfirmType;

    List<ShopDATA> Purchase_Data = new List<ShopDATA>();

    /// <summary>
    /// Product code stored by OnSelectedCharge so that SetBuying and OnOK can still use it after
    /// the billing checks.
    /// </summary>
    private string szITEMCODE = string.Empty;

    private void Awake()
    {
        Instance = this;
    }
    public void Initialize()
    {
        // Resets the open/close animator parameter without changing whether the object is active.
        A_Edge.SetBool("on", false);
    }

    public void ActiveOnOff(bool onoff)
    {
        A_Edge.gameObject.SetActive(onoff);
    }
    /// <summary>
    /// Back-button handler: it closes the innermost open layer first (the purchase history before
    /// the shop) and returns true when it handled the press.
    /// </summary>
    public bool CheckShowPopup()
    {
        if (Purchase_Obj.activeSelf == true)
        {
            ClosePurchase();
            return true;
        }
        if (A_Edge.gameObject.activeSelf == true)
        {
            // This only starts the close animation; the object stays active until ShopActiveOff
            // runs.
            CloseAniStart();
            return true;
        }
        return false;
    }
    public void ShowAniStart()
    {
        ActiveOnOff(true);
        Shop_Blind.gameObject.SetActive(true);
        // Adds twice the screen offset to the blind's height; with a local height of 720 and an
        // offset of 40 it becomes 800.
        Shop_Blind.height = (int)Shop_Blind.localSize.y + gPTBuffer.ScreenOffset*2;
        A_Edge.SetBool("on", true);
        UpdateChipCandy();
        PgListUpdateInfo();
    }

    public void UpdateChipCandy()
    {
        L_Shop_Money.text = Function.GetMoney(gPTBuffer.stMyInfo.nMONEY, false, false);
        L_Shop_Candy.text = gPTBuffer.stMyInfo.nCASH.ToString();
    }

    public void Tab_Chip()
    {
        // UIToggle.current is the toggle that raised this callback; when its value is false, only
        // this tab's panel is hidden.
        UIToggle d_toggle = UIToggle.current;
        if (d_toggle.value == true)
        {

            ShopTabIdx = 0;
            Shop_Tab[0].SetActive(true);
            // The chip and activecon tabs show the ad area, while the candy tab shows the
            // payment-provider strip instead.
            AD_Obj.SetActive(true);
            PG_Obj.SetActive(false);
            if (b_chip == true)
            {
                ShopChipInfo();
                b_chip = false;
            }
        }
        else
        {
            Shop_Tab[0].SetActive(false);
        }
    }

    public void Tab_Candy()
    {
        UIToggle d_toggle = UIToggle.current;
        if (d_toggle.value == true)
        {
            ShopTabIdx = 1;
            Shop_Tab[1].SetActive(true);
            AD_Obj.SetActive(false);
            PG_Obj.SetActive(true);
            if (b_candy == true)
            {
                ShopCandyInfo();
                b_candy = false;
            }
        }
        else
        {
            Shop_Tab[1].SetActive(false);
        }
    }
    public void Tab_Activecon()
    {
        UIToggle d_toggle = UIToggle.current;
        if (d_toggle.value == true)
        {
            ShopTabIdx = 2;
            Shop_Tab[2].SetActive(true);
            AD_Obj.SetActive(true);
            PG_Obj.SetActive(false);
            if (b_activecon == true)
            {
                ShopActiveconInfo();
                b_activecon = false;
            }
        }
        else
        {
            Shop_Tab[2].SetActive(false);
        }
    }

    public void ShowPurchase()
    {
        Purchase_Obj.SetActive(true);
        // The rows arrive later through ShopPurchaseInfo; until then the grid still holds the rows
        // from the previous opening.
        MainHomeSocketProcess.Instance.Req_GetPurchaseHistory();

    }

    public void ClosePurchase()
    {
        Purchase_Obj.SetActive(false);
    }

    public void ShopPurchaseInfo(List<stGetPurchaseHistory> getPurchaseHistoryList)
    {
        // Removes the old rows before rebuilding, so a repeated reply does not duplicate entries.
        NGUITools.DestroyChildren(Purchase_Grid.gameObject.transform);
        
        List<stGetPurchaseHistory> getListInfo = new List<stGetPurchaseHistory>();
        getListInfo.Clear();

        // The list passed in is used directly and replaces the empty one created above.
        getListInfo = getPurchaseHistoryList;

        // An empty history shows localized text 1144 in the warning label and adds no rows.
        if (getListInfo.Count == 0)
        {
            Label_PurchaseWarning.gameObject.SetActive(true);
            Label_PurchaseWarning.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1144));
        }
        else
        {
            Label_PurchaseWarning.gameObject.SetActive(false);
        }

        foreach (var temp in getListInfo)
        {
            GameObject GO_Item_List = NGUITools.AddChild(Purchase_Grid.gameObject, ShopPurchaseItem);
            ShopPurchaseItem Item_code = GO_Item_List.GetComponent<ShopPurchaseItem>() as ShopPurchaseItem;
            Item_code.UpdateUI(temp);
        }
        // Reposition lays out the new children and ResetPosition returns the scroll view to its
        // start; both are needed after the children change.
        Purchase_Grid.Reposition();
        Purchase_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    public void PgListUpdateInfo() {
        //PG 정보 쌓기
        NGUITools.DestroyChildren(pg_Grid.gameObject.transform);
        // Rebuilt on every shop opening. Each provider is kept when the store flag chosen by
        // gPTBuffer.deviceType equals 1: PCStore for 3, PlayStore for 1, AppleStore for any other
        // value.
        foreach (var temp in AssetBundleManager.Instance.json_pg)
        {
            PGDATA pgdata = AssetBundleManager.Instance.json_pg[temp.Key] as PGDATA;
            if (gPTBuffer.deviceType == 3)
            {
                //PC 스토어 결제이면
                if (pgdata.PCStore == 1)
                {
                    AddPGItemData(pgdata);
                }
            }
            else if (gPTBuffer.deviceType == 1)
            {
                //안드로이드 플레이스토어 결제이면
                if (pgdata.PlayStore == 1)
                {
                    AddPGItemData(pgdata);
                }
            }
            else
            {
                //애플 스토어 결제이면
                if (pgdata.AppleStore == 1)
                {
                    AddPGItemData(pgdata);
                }
            }
        }
        pg_Grid.Reposition();
        pg_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    private void AddPGItemData(PGDATA itemData) {
        //정규리그 외 오픈 x 
        if ((gPTBuffer.openThirdPG==0)&&(itemData.Index>2))
            return;
        GameObject GO_pgItem = NGUITools.AddChild(pg_Grid.gameObject, pgItem);
        PGItem pgItemObj = GO_pgItem.GetComponent<PGItem>();
        pgItemObj.UpdateUI(itemData);
    }
    //칩상점 ShopEventItem
    public void ShopChipInfo(){

        NGUITools.DestroyChildren(Chip_Grid.gameObject.transform);
        Chip_Data.Clear();
        // Only entries with Shop == 1 go to the chip tab, in the order json_shop enumerates them.
        foreach (var temp in AssetBundleManager.Instance.json_shop)
        {
            ShopDATA Data = AssetBundleManager.Instance.json_shop[temp.Key] as ShopDATA;
            if(Data.Shop == 1){
                Chip_Data.Add(Data);
            }
        }

        // The row count is count / 3 rounded up: 7 items give 7 / 3 = 2 with a remainder, so 3
        // rows, and 0 items give no rows.
        int line = 0;
        if (Chip_Data.Count % 3 == 0){
            line = Chip_Data.Count / 3;
        }else
        {
            line = Chip_Data.Count / 3+1;
        }

        for (int i = 0; i < line; i++)
        {
            GameObject TestList = NGUITools.AddChild(Chip_Grid.gameObject,ShopListItem);
            //현재 카운트 - 출력시 3줄 될떄까지
            //현재 줄 * 3 

            int getItemCount = 0;
            //마지막 카운트(항목의 수)
            if ((i + 1) * 3 <= Chip_Data.Count)
            {
                getItemCount = 3;
            }
            else
            {
                getItemCount = Chip_Data.Count - (i * 3);
            }
            for (int a = 0; a < getItemCount; a++)
            {
                ShopDATA getData = Chip_Data[i * 3 + a];

                GameObject TestUser = null;
                // A non-zero Bonus selects the event prefab, otherwise the normal one; each prefab
                // is filled through its own component's UpdateUI.
                if (getData.Bonus != 0) {
                    TestUser = NGUITools.AddChild(TestList, ChipEventItem);
                    ChipEventItem UserInfo = TestUser.GetComponent<ChipEventItem>();
                    UserInfo.UpdateUI(getData);
                }
                else {
                    TestUser = NGUITools.AddChild(TestList, ChipNormalItem);
                    ChipNormalItem UserInfo = TestUser.GetComponent<ChipNormalItem>();
                    UserInfo.UpdateUI(getData);
                }

                // Places the slots of a row at x = -290, 0 and 290 inside the row object.
                TestUser.transform.localPosition = new Vector3(-290 + a * 290, 0, 0);
            }
        }
        Chip_Grid.Reposition();
        Chip_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    //캔디상점
    public void ShopCandyInfo(){
        NGUITools.DestroyChildren(Candy_Grid.gameObject.transform);
        Candy_Data.Clear();
        foreach (var temp in AssetBundleManager.Instance.json_shop)
        {
            ShopDATA Data = AssetBundleManager.Instance.json_shop[temp.Key] as ShopDATA;
            //pgIndex와 상점종류
            if (Data.Shop == 0 && Data.PG == gPTBuffer.PGIndex){
                Candy_Data.Add(Data);
            }
        }
        int line = 0;
        if (Candy_Data.Count % 3 == 0){
            line = Candy_Data.Count / 3;
        }else
        {
            line = Candy_Data.Count / 3 + 1;
        }
        for (int i = 0; i < line; i++)
        {
            GameObject TestList = NGUITools.AddChild(Candy_Grid.gameObject, ShopListItem);
            //현재 카운트 - 출력시 3줄 될떄까지
            //현재 줄 * 3 
            int getItemCount = 0;
            //마지막 카운트(항목의 수)
            if ((i + 1) * 3 <= Candy_Data.Count)
            {
                getItemCount = 3;
            }
            else
            {
                getItemCount = Candy_Data.Count - (i * 3);
            }
            for (int a = 0; a < getItemCount; a++)
            {
                ShopDATA getData = Candy_Data[i * 3 + a];

                GameObject TestUser = null;
                if (getData.Bonus != 0) {
                    TestUser = NGUITools.AddChild(TestList, CandyEventItem);
                    CandyEventItem UserInfo = TestUser.GetComponent<CandyEventItem>();
                    UserInfo.UpdateUI(getData);
                }
                else {
                    TestUser = NGUITools.AddChild(TestList, CandyNormalItem);
                    CandyNormalItem UserInfo = TestUser.GetComponent<CandyNormalItem>();
                    UserInfo.UpdateUI(getData);
                }

                TestUser.transform.localPosition = new Vector3(-290 + a * 290, 0, 0);
            }
        }
        Candy_Grid.Reposition();
        Candy_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    //활성상점
    public void ShopActiveconInfo()
    {
        NGUITools.DestroyChildren(Activecon_Grid.gameObject.transform);
        Activecon_Data.Clear();
        foreach (var temp in AssetBundleManager.Instance.json_shop)
        {
            ShopDATA Data = AssetBundleManager.Instance.json_shop[temp.Key] as ShopDATA;
            // The activecon tab takes the Shop == 2 entries and uses the same three-per-row layout
            // as the chip tab.
            if(Data.Shop == 2)
                Activecon_Data.Add(Data);
        }

        int line = 0;
        if (Activecon_Data.Count % 3 == 0){
            line = Activecon_Data.Count / 3;
        }else
        {
            line = Activecon_Data.Count / 3+1;
        }
        for (int i = 0; i < line; i++)
        {
            GameObject TestList = NGUITools.AddChild(Activecon_Grid.gameObject, ShopListItem);
            //현재 카운트 - 출력시 3줄 될떄까지
            //현재 줄 * 3 
            int getItemCount = 0;
            //마지막 카운트(항목의 수)
            if ((i + 1) * 3 <= Activecon_Data.Count)
            {
                getItemCount = 3;
            }
            else
            {
                getItemCount = Activecon_Data.Count - (i * 3);
            }
            for (int a = 0; a < getItemCount; a++)
            {
                ShopDATA getData = Activecon_Data[i * 3 + a];

                GameObject TestUser = null;
                if (getData.Bonus != 0) {
                    TestUser = NGUITools.AddChild(TestList, ActiveconEventItem);
                    ActiveconEventItem UserInfo = TestUser.GetComponent<ActiveconEventItem>();
                    UserInfo.UpdateUI(getData);
                }
                else {
                    TestUser = NGUITools.AddChild(TestList, ActiveconNormalItem);
                    ActiveconNormalItem UserInfo = TestUser.GetComponent<ActiveconNormalItem>();
                    UserInfo.UpdateUI(getData);
                }

                TestUser.transform.localPosition = new Vector3(-290 + a * 290, 0, 0);
            }
        }
        Activecon_Grid.Reposition();
        Activecon_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Called from a provider button. It stores the choice and rebuilds only the candy list,
    /// because only that list filters on PGIndex.
    /// </summary>
    public void ClickPGItem(int idx){
        gPTBuffer.PGIndex = idx;
        if(ShopTabIdx == 0){
        }else if(ShopTabIdx == 1){
            //사탕꾸러미 ㄹ리스트 출력
            ShopCandyInfo();
        }else{
        }
    }

    public void CloseAniStart()
    {
        A_Edge.SetBool("on", false);
    }

    /// <summary>
    /// Hides the blind and the shop root; CloseAniStart only animates, so this call is what
    /// actually deactivates the shop.
    /// </summary>
    public void ShopActiveOff()
    {
        Shop_Blind.gameObject.SetActive(false);
        ActiveOnOff(false);
    }

    /// <summary>
    /// Routes a purchase by provider. PGIndex 1 starts Google in-app billing with the item code,
    /// PGIndex 2 only sets the payment flag, and any other index opens that provider's web page
    /// built from its PG_URL. A provider missing from json_pg returns without setting b_Payment.
    /// </summary>
    public void SetPayment(string ItemCode, int ItemIndex)
    {
        if (gPTBuffer.PGIndex == 1)
        {
            OnSelectedCharge(ItemCode);
            gPTBuffer.b_Payment = true;
            return;
        }
        else if (gPTBuffer.PGIndex == 2)
        {
            gPTBuffer.b_Payment = true;
            return;
        }

        string Url = string.Empty;
        string language = string.Empty;
        // 언어에 설정값 받아오기
        if (gPTBuffer.stMyInfo.szLANG == "En")
        {
            language = "&lang=eng";
        }
        else if (gPTBuffer.stMyInfo.szLANG == "Id")
        {
            language = "&lang=ind";
        }

        PGDATA data = null;
        if (AssetBundleManager.Instance.json_pg.TryGetValue(gPTBuffer.PGIndex.ToString(), out data))
        {
            // PG_URL, with the language suffix appended, is used as a format string: {0} receives
            // the item index and {1} the user ID.
            Url = string.Format(data.PG_URL + language, ItemIndex, gPTBuffer.stMyInfo.szID);
        }
        else
        {
            return;
        }

        // deviceType 1 opens the page through the Java bridge, 2 opens nothing here, and every
        // other value uses Application.OpenURL; b_Payment is set in all three cases.
        if (gPTBuffer.deviceType == 1)
        {
            JavaCallTest.Instance.JavaOpenWeb(Url);
        }
        else if (gPTBuffer.deviceType == 2)
        {
        }
        else
        {

            Application.OpenURL(Url);
        }
        gPTBuffer.b_Payment = true;

    }

    public void OnSelectedCharge(string szCODE)
    {
        szITEMCODE = szCODE.ToString();
        if (MainHomePopupManager.Instance.bReadyIABBilling == false)
        {
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, LTEXTMSG.get(LTEXTMSGIDX.IAP_NOT_READY_IAP), null);
            return;
        }

        // A non-empty purchasesList sets the IAB event and step to the pending-billing check and
        // shows a notice instead of starting a new purchase.
        if (GoogleIABEventListener.purchasesList.Count > 0)
        {
            GoogleIABEventListener.IABEvent = IAB_EVENT.GET_INVENTORY_OK;
            MainHomePopupManager.eIABStep = IAB_STEP.IAB_PENDING_BILLING_CHECK;

            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, LTEXTMSG.get(LTEXTMSGIDX.IAP_NO_PRODUCT), null);
        }
        else
        {

            SetBuying();
        }

    }
    public void SetBuying()
    {
        // With no stored code the type becomes RETRY and OnOK is not reached, so nothing is
        // bought.
        if (szITEMCODE == string.Empty)
        {
            _eConfirmType = CONFIRM_TYPE.RETRY;
            return;
        }
        _eConfirmType = CONFIRM_TYPE.IAB;
        OnOK();
    }
    public void OnOK()
    {
        switch (_eConfirmType)
        {
            case CONFIRM_TYPE.IAB:
                // Marks the IAB step as waiting for the purchase result before the request is
                // sent; the product code is lowercased before it goes to
                // GoogleIAB.purchaseProduct.
                MainHomePopupManager.eIABStep = IAB_STEP.IAB_PURCHASE_RESULT_WAIT;
                string getItemCode = szITEMCODE;
                getItemCode = getItemCode.ToLower();
                GoogleIAB.purchaseProduct(getItemCode);

                // Covers the screen with the loading overlay while the store flow runs, passing
                // 10.0 as the second argument.
                LoadingManager.Instance.ShowLoding(SCENE_LEVEL.MAINHOME, 10.0f);
                break;

            case CONFIRM_TYPE.RETRY:
                break;
        }
    }
}
