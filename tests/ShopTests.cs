// The shop's candy items: CandyNormalItem.UpdateUI forms the price and discount texts from the item's ShopDATA row
// (discount "PR_Value+PR_Per%=" beside the goods, dollar prices in cents) and keeps the code and index that the
// payment is made with.
using UnityEngine;
using Xunit;
using static TestKit;

public class ShopTests
{
	static CandyNormalItem Item()
	{
		new GameObject("DownloadData_Mng").AddComponent<DownloadData_Mng>();   // the item asks it for its icon
		var go = new GameObject("CandyNormalItem");
		var item = go.AddComponent<CandyNormalItem>();
		item.L_Ea = Child<UILabel>(go, "L_Ea");
		item.Dc_Ea = Child<UISprite>(go, "Dc_Ea").gameObject;
		item.L_DcEa = Child<UILabel>(item.Dc_Ea, "L_DcEa");
		item.L_GoodValue = Child<UILabel>(item.Dc_Ea, "L_GoodValue");
		item.S_Icon = Child<UISprite>(go, "S_Icon");
		item.L_Value = Child<UILabel>(go, "L_Value");
		item.Texture_Icon = Child<UITexture>(go, "Texture_Icon");
		return item;
	}

	[Fact]
	public void CandyItemShowsPriceAndDiscountFromItsRow()
	{
		var item = Item();
		var row = new ShopDATA { Index = 13, Shop = 0, PG = 1, Price_Monetary = (int)Monetary.DOLLAR, Price_Value = 199,
			Goods_Kind = 2, Goods_Value = 50, PR_Value = "5", PR_Per = "0.2", ItemCode = "candy_50_dc" };
		item.UpdateUI(row);

		Assert.False(item.L_Ea.gameObject.activeSelf);
		Assert.True(item.Dc_Ea.activeSelf);
		Assert.Equal("5+20%=", item.L_DcEa.text);
		Assert.Equal("50", item.L_GoodValue.text);
		Assert.Equal("c_usd", item.S_Icon.spriteName);
		Assert.Equal("1.99", item.L_Value.text);
		Assert.Equal("candy_50_dc", item.ItemCode);
		Assert.Equal(13, item.ItemIndex);

		// A row without a discount, priced in rupiah: the plain amount and the price as it is.
		var plain = Item();
		plain.UpdateUI(new ShopDATA { Index = 21, Price_Monetary = 2, Price_Value = 15000, Goods_Value = 10, PR_Value = "0", PR_Per = "0", ItemCode = "candy_10" });
		Assert.True(plain.L_Ea.gameObject.activeSelf);
		Assert.False(plain.Dc_Ea.activeSelf);
		Assert.Equal(Function.GetMoney(10, false, false), plain.L_Ea.text);
		Assert.Equal("c_idr", plain.S_Icon.spriteName);
		Assert.Equal("15000", plain.L_Value.text);
	}
}
