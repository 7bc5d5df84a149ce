/*
 * Fills one candy event shop entry. It shows either a discounted bundle breakdown or a plain
 * quantity, and a price whose icon and format depend on the currency. No purchase handler is
 * attached here.
 */
using System;
using UnityEngine;

public class CandyEventItem : MonoBehaviour
{
	public UILabel L_Ea;
	public GameObject Dc_Ea;
	public UILabel L_DcEa;
	public UILabel L_GoodValue;

	public UISprite S_Icon;
	public UILabel L_Value;

	public UITexture Texture_Icon;

	void Start()
	{

	}

	public void UpdateUI(ShopDATA itemData)
	{

		// A positive PR_Value switches to the discount layout. For example, PR_Value 100, PR_Per
		// 0.1 and Goods_Value 110 give "100+10%=" followed by "110".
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
			L_Ea.text = Function.GetMoney(itemData.Goods_Value, false, false);
		}

		//<Goods_Monetary/>			//믹스포인트화폐
		//<Goods_Value/>			//판매수량

		//<PR_Check/>				//할인여부
		//<PR_Value/>				//할인수량
		//<PR_Per/>					//할인퍼센트

		//<Price_Monetary/>			//가격화폐		

		//<ItemCode/>				//ItemCode 모두 동일
		if (itemData.Price_Monetary == (int)Monetary.DOLLAR)
		{
			// In dollars, Price_Value is read as cents. For example, 499 shows "4.99" and 500
			// shows "5", because "0.##" drops trailing zero decimals.
			S_Icon.spriteName = "c_usd";

			L_Value.text = string.Format("{0:0.##}", ((float)itemData.Price_Value / 100));
		}
		else
		{
			S_Icon.spriteName = "c_idr";
			// Any currency other than dollar shows the raw integer and the "c_idr" sprite.
			L_Value.text = itemData.Price_Value.ToString();
		}

		//<Price_Value/>			//가격		

		string strPath = "shop_candy_2";
		UnityEngine.Object data = null;
		data = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.Effect, strPath);

		if (data != null)
		{
			Texture_Icon.mainTexture = data as Texture2D;
		}
	}
}
