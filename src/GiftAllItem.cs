/*
 * Fills one gift entry: an icon loaded from Resources by a name taken from the item-kind table,
 * and a value label.
 */
using UnityEngine;
using CS;

public class GiftAllItem : MonoBehaviour {

	public UITexture icon;
	public UILabel L_Text;

	void Start () 
	{
	
	}
	
	public void UpdateUI(stGift data)
	{
		string name = string.Empty;
		// For kinds with LINK 1, the name is the activecon Index for the item index, and a missing
		// key leaves the name empty. Other kinds use the kind's Name.
		if(AssetBundleManager.Instance.json_itemkind[data.itemKind.ToString ()].LINK == 1 ) {
			try {
				name = AssetBundleManager.Instance.json_activecon[data.itemIndex.ToString ()].Index.ToString ();
			} catch(System.Collections.Generic.KeyNotFoundException) {
				System.Console.WriteLine("*****KeyNotFoundException******");
			}
		}
		else 
		{
			name = AssetBundleManager.Instance.json_itemkind[data.itemKind.ToString ()].Name;
		}

		// A name of "5" loads "Images/Texture/giftItem_5". If the load fails, the existing icon
		// texture is kept.
		Texture temp = Resources.Load(string.Format("Images/Texture/{0}","giftItem_"+name)) as Texture;

		if(temp!=null) icon.mainTexture = temp;
		
		// Kind 1 is formatted as money; every other kind shows the raw number.
		if(data.itemKind == 1)
		{
			L_Text.text = Function.GetMoney (data.itemValue,false,false);
		}
		else if(data.itemKind == 2)
		{
			L_Text.text = data.itemValue.ToString ();
		}
		else
		{
			L_Text.text = data.itemValue.ToString ();
		}
	}
}
