/*
 * Shows one activecon shop entry that can be bought. When tapped, it opens a confirm popup showing
 * the price. SendOK then sends the purchase request using the index saved by UpdateUI.
 */
using System;
using UnityEngine;

public class ActiveconNormalItem : MonoBehaviour
{
	private int Index = 0;
	public UITexture T_Icon;
	public UILabel L_Ea;
	public UILabel L_Value;

	public long Price_Value = 0;

	void Start()
	{

	}

	public void UpdateUI(ShopDATA itemData)
	{
		// Saved so SendOK can name this item later. It stays 0 until UpdateUI has run.
		Index = itemData.Index;
		string strName = AssetBundleManager.Instance.json_activecon[itemData.Goods_Index.ToString()].BTN;
		L_Ea.text = itemData.Name;
		L_Value.text = Function.GetMoney(itemData.Price_Value, false, false);
		// Kept so ClickItem can put the price into the popup text without going back to itemData.
		Price_Value = itemData.Price_Value;

		string strPath = strName;
		UnityEngine.Object data = null;
		data = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.Effect, strPath);

		if (data != null)
		{
			T_Icon.mainTexture = data as Texture2D;
		}
	}

	public void ClickItem()
	{
		// Localized text 1222 is used as a format string, and the stored price is placed into its
		// {0} slot.
		string strMent = string.Format(GameSceneManager.Instance.LanguageConvert(1222), Price_Value);
		Common_Popup.Instance.SetPopup(COMMON_POPUP.SHOP_NORMAL_ITEM, strMent, gameObject);
	}

	public void SendOK()
	{
		// Sends the stored Index to the server as a purchase request. The stored price is not
		// sent.
		MainHomeSocketProcess.Instance.Req_BuyNormalItem(Index);
	}
}
