/*
 * Fills one chip event shop entry. It shows a discount breakdown or a plain chip quantity, a price
 * prefixed with "x", and a fixed chip icon from the Effect bundle.
 */
using System;
using UnityEngine;

public class ChipEventItem : MonoBehaviour
{
	public UILabel L_Ea;
	public GameObject Dc_Ea;
	public UILabel L_DcEa;
	public UILabel L_GoodValue;
	public UILabel L_Value;

	public UITexture Texture_Icon;

	void Start()
	{

	}

	public void UpdateUI(ShopDATA itemData)
	{
		// A positive PR_Value switches to the discount layout. For example, PR_Value 1000 with
		// PR_Per 0.5 shows "1000+50%=" next to Goods_Value.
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
			L_Ea.text =Function.GetMoney( itemData.Goods_Value,false,false);
		}

		//<Goods_Monetary/>			//믹스포인트화폐
		//<Goods_Value/>			//판매수량

		//<PR_Check/>				//할인여부
		//<PR_Value/>				//할인수량
		//<PR_Per/>					//할인퍼센트

		L_Value.text = "x" + itemData.Price_Value.ToString();

		//<Price_Monetary/>			//가격화폐		
		//<Price_Value/>			//가격		

		string strPath = "shop_chip_4";
		UnityEngine.Object data = null;
		data = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.Effect, strPath);

		if (data != null)
		{
			Texture_Icon.mainTexture = data as Texture2D;
		}
	}
}
