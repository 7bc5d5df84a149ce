/*
 * Shows an activecon's button sprite and its price formatted by Function.GetMoney; clicking it
 * does nothing.
 */
using UnityEngine;
using Newtonsoft.Json;

public class ActiveconBuyItem : MonoBehaviour {
    public UISprite S_Icon;
    public UILabel L_Money;
    public void SetItem(ActiveconDATA data){
        S_Icon.spriteName = data.BTN;
        L_Money.text = Function.GetMoney(data.Price_Value, false, false);
    }

    public void ClickItem()
    {
    }
}
