/*
 * Represents one payment-method choice as a toggle with an icon. Selecting it tells ShopManager
 * which index was picked.
 */
using UnityEngine;

public class PGItem : MonoBehaviour
{
	private PGDATA pgData;
	public UITexture T_TitleImg;
	public UIToggle pgToggle;

	// Use this for initialization
	void Start () 
	{
	
	}

	public void UpdateUI(PGDATA itemData)
	{
		pgData = itemData;

		// The icon name is built from the index, so index 3 loads "pgicon_3".
		string strPath = "pgicon_" + pgData.Index;
		Object data = null;
		data = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.Effect, strPath);

		if (data != null)
		{
			T_TitleImg.mainTexture = data as Texture2D;
		}
	}

	public void ClickToggle()
	{
		UIToggle selectTog = UIToggle.current;
		// UIToggle.current is the toggle raising this event. Only the switch to on is reported, so
		// turning it off sends nothing.
		if (selectTog.value)
		{
			ShopManager.Instance.ClickPGItem(pgData.Index);
		}
	}
}
