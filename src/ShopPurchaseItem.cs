/*
 * Fills one purchase-history row from a server record. It looks up the product in json_shop to get
 * its name, price value and price kind. The price label is chosen by the record's iPriceMonetary,
 * and the product's price kind is used when that value is 0. The provider label is the name of the
 * matching json_pg entry, or a name based on the price kind when iPgKind is -1.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using UnityEngine.UI;
using LitJson;

public class ShopPurchaseItem : MonoBehaviour
{
    int Index;
    public UILabel labelRegDate;
    public UILabel labelShopItemIndex;
    public UILabel labelPrice;
    public UILabel labelPgKind;
    void Start()
    {

    }
    public void UpdateUI(stGetPurchaseHistory Data) {
        long llPrice = 0;
        int iPriceKind = 0;
        string szItemIndex = string.Empty;
        labelRegDate.text = Data.strRegData;
        // Scans every product. If several share the index, the last one enumerated wins; if none
        // matches, the price stays 0 and the item label keeps its previous text.
        foreach (var temp in AssetBundleManager.Instance.json_shop)
        {
            ShopDATA getData = AssetBundleManager.Instance.json_shop[temp.Key] as ShopDATA;
            if (getData.Index == Data.iShopItemIndex) {
                llPrice = getData.Price_Value;
                iPriceKind = getData.Price_Kind;

                if (getData.Shop == 1)
                {
                    // Chip products keep their amount in Name, which is parsed with long.Parse and
                    // formatted as money before Chips is appended.
                    szItemIndex = Function.GetMoney(long.Parse(getData.Name), false, false);
                    labelShopItemIndex.text = szItemIndex.Trim() + "Chips";
                } else {
                    labelShopItemIndex.text = string.Format("{0}", getData.Name);    
                }
            }
        }

        // iPriceMonetary 0 labels the price by in-game currency according to price kind, 1 uses $,
        // 2 uses IDR, and any other value shows the bare number.
        if (Data.iPriceMonetary == 0)
        {
            if (iPriceKind == 0)
            {
                labelPrice.text = string.Format("{0} {1}", "Cash", llPrice);
            }
            else if (iPriceKind == 1)
            {
                labelPrice.text = string.Format("{0} {1}", "Chip", Function.GetMoney(llPrice, false, false), false);
            }
            else if (iPriceKind == 2)
            {
                labelPrice.text = string.Format("{0} {1}", "Candy", llPrice);
            }
        }
        else if (Data.iPriceMonetary == 1)
        {
            labelPrice.text = string.Format("{0} {1}", "$", llPrice);
        }
        else if (Data.iPriceMonetary == 2)
        {
            labelPrice.text = string.Format("{0} {1}", "IDR", llPrice);
        }
        else
        {
            labelPrice.text = string.Format("{0} {1}", string.Empty, llPrice);
        }

        // With iPgKind -1 the label comes from the price kind; otherwise it is the Name of the
        // json_pg entry whose Index equals iPgKind.
        if (Data.iPgKind == -1)
        {
            if (iPriceKind == 0)
            {
                labelPgKind.text = string.Format("{0}", "Cash");
            }
            else if (iPriceKind == 1)
            {
                labelPgKind.text = string.Format("{0}", "ActiveCon");
            }
            else if (iPriceKind == 2)
            {
                labelPgKind.text = string.Format("{0}", "ChipShop");
            }
        }
        else
        {
            foreach (var temp in AssetBundleManager.Instance.json_pg)
            {
                PGDATA getData = AssetBundleManager.Instance.json_pg[temp.Key] as PGDATA;
                if (getData.Index == Data.iPgKind)
                {
                    labelPgKind.text = string.Format("{0}", getData.Name);
                }
            }
        }


    }
}
