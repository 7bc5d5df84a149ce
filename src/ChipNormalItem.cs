/*
 * Shows one chip shop entry that can be bought. UpdateUI lays out the discount or quantity and the
 * "x" price, and saves the index and price. ClickItem uses the saved price in a confirm popup, and
 * SendOK sends the saved index as a purchase request.
 */
using System;
using UnityEngine;

public class ChipNormalItem : MonoBehaviour
{
	private int Index = 0;

	public UILabel L_Ea;
	public GameObject Dc_Ea;
	public UILabel L_DcEa;
	public UILabel L_GoodValue;
	public UISprite S_Icon;
	public UILabel L_Value;


	public long Price_Value = 0;
	public UITexture Texture_Icon;

	void Start()
	{

	}

	public void UpdateUI(ShopDATA itemData)
	{
		// Saved first so SendOK has the item index even if a later step throws.
		Index = itemData.Index;
		// When PR_Value is above zero, the breakdown "PR_Value+Percent%=" and Goods_Value replace
		// the plain quantity. For example, 200 and 0.25 give "200+25%=".
		if (Convert.ToInt64(itemData.PR_Value) > 0)
		{
			L_Ea.gameObject.SetActive(false);
			Dc_Ea.SetActive(true);
			L_DcEa.text = itemData.PR_Value.ToString() + '+'
				+ (Convert.ToDouble(itemData.PR_Per) * 100).ToString() + '%' + '='
				;
			L_GoodValue.text = itemData.Goods_Value.ToString();
		}
		else
		{
			L_Ea.gameObject.SetActive(true);
			Dc_Ea.SetActive(false);
			L_Ea.text = Function.GetMoney(itemData.Goods_Value,false,false);
		}
		//<Goods_Monetary/>			//믹스포인트화폐
		//<Goods_Value/>			//판매수량

		//<PR_Check/>				//할인여부
		//<PR_Value/>				//할인수량
		//<PR_Per/>					//할인퍼센트

		//<Price_Monetary/>			//가격화폐		
		Price_Value = itemData.Price_Value;
		L_Value.text = "x" + Price_Value.ToString();
		//<Price_Value/>			//가격		

		string strPath = "shop_chip_4";
		UnityEngine.Object data = null;
		data = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.Effect, strPath);

		if (data != null)
		{
			Texture_Icon.mainTexture = data as Texture2D;
		}
	}

	public void ClickItem()
	{
		// Localized string 1222 is filled with the saved price. For example, a price of 30
		// replaces its {0} with 30.
		string strMent = string.Format(GameSceneManager.Instance.LanguageConvert(1222), Price_Value);
		Common_Popup.Instance.SetPopup(COMMON_POPUP.SHOP_NORMAL_ITEM, strMent, gameObject);
	}

	public void SendOK()
	{
		// Sends the index saved by the last UpdateUI. Before that call, it is 0.
		MainHomeSocketProcess.Instance.Req_BuyNormalItem(Index);
	}
}
