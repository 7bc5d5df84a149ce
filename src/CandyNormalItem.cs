/*
 * Fills one candy shop entry tied to an in-app product. It shows the same discount, quantity and
 * currency formatting as the event variant. It also keeps ItemCode and ItemIndex, so a tap can
 * hand them to ShopManager.SetPayment.
 */
using System;
using UnityEngine;

public class CandyNormalItem : MonoBehaviour
{
	public UILabel L_Ea;
	public GameObject Dc_Ea;
	public UILabel L_DcEa;
	public UILabel L_GoodValue;

	public UISprite S_Icon;
	public UILabel L_Value;

	public string ItemCode;			// 인앱상품 판단을 위한 코드
	public int ItemIndex;           // 인앱상품 판단을 위한 인덱스

	public UITexture Texture_Icon;

	void Start()
	{

	}

	public void UpdateUI(ShopDATA itemData)
	{
		// When PR_Value is above zero, the plain quantity label is hidden and "PR_Value+Percent%="
		// is shown with Goods_Value. For example, 50 and 0.2 give "50+20%=".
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

		//<ItemCode/>				//ItemCode 모두 동일

		if (itemData.Price_Monetary == (int)Monetary.DOLLAR)
		{
			S_Icon.spriteName = "c_usd";
			// Price_Value is divided by 100 for dollars, so 1299 appears as "12.99".
			L_Value.text = string.Format("{0:0.##}", ((float)itemData.Price_Value / 100));
		}
		else
		{
			S_Icon.spriteName = "c_idr";
			L_Value.text = itemData.Price_Value.ToString();
		}

		// These two values are set on every UpdateUI call. ClickItem depends on them, so tapping
		// before UpdateUI sends a null code and index 0.
		ItemCode = itemData.ItemCode;            // 인앱상품 판단을 위한 코드
		ItemIndex = itemData.Index;          //인덱스 얻어옴

		//<Price_Value/>			//가격		


		string strPath = "shop_candy_2";
		UnityEngine.Object data = null;
		data = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.Effect, strPath);

		if (data != null)
		{
			Texture_Icon.mainTexture = data as Texture2D;
		}
	}

	public void ClickItem()
	{
		// Only the stored code and index are passed on. The price and quantity shown are not part
		// of the payment call.
		ShopManager.Instance.SetPayment(ItemCode, ItemIndex);
	}
}
