/*
 * Fills one activecon event shop entry. It shows the item's name and price, and sets an icon
 * loaded from the Effect bundle.
 */
using System;
using UnityEngine;

public class ActiveconEventItem : MonoBehaviour
{
	public UITexture T_Icon;
	public UILabel L_Ea;
	public UILabel L_Value;

	void Start()
	{

	}

	public void UpdateUI(ShopDATA itemData)
	{
		// The activecon table is looked up by Goods_Index, and that entry's BTN string becomes the
		// resource name for the icon.
		string strName = AssetBundleManager.Instance.json_activecon[itemData.Goods_Index.ToString()].BTN;
		L_Ea.text = itemData.Name;
		L_Value.text = itemData.Price_Value.ToString();

		string strPath = strName;
		UnityEngine.Object data = null;
		data = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.Effect, strPath);

		// If the resource is not found, the icon keeps whatever texture it showed before.
		if (data != null)
		{
			T_Icon.mainTexture = data as Texture2D;
		}
	}
}
