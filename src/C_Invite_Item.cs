/*
 * Shows one invitable user as a list row and sends an invite when the row is chosen. UpdateUI must
 * run first, because it stores the id that OnSelectItem puts into the packet. For the CAPSASUSUN
 * game code OnSelectItem uses the CS packet and C_GameMain, and for any other code the plain
 * packet and GameMain.
 */
using UnityEngine;

using CS_PacketType;


public class C_Invite_Item : MonoBehaviour {

	/// <summary>
	/// Set only by UpdateUI, so it stays null until a row has been filled.
	/// </summary>
	private string Id;

	public UITexture avatar;

	public UILabel level;
	public UISprite icon;

	public UILabel money;


	public UILabel nick;

	public GameObject button;
	public UILabel btnText;


	public void OnSelectItem()
	{
		if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.CAPSASUSUN) // 스페셜
		{
			CS.S_SESSIONINVITE packet = new CS.S_SESSIONINVITE();
			packet.szID = Id;
			packet.send();
			C_GameMain.Instance.InviteOk(nick.text);
		} 
		else // 일반
		{
			S_SESSIONINVITE packet = new S_SESSIONINVITE();
			packet.szID = Id;
			packet.send();
			GameMain.Instance.InviteOk(nick.text);
		}
	}

	public void UpdateUI(stSESSIONINVITELIST itemData)
	{
		Id = itemData.stUserInfo.szID;
		level.text = itemData.stUserInfo.nLV.ToString();
		money.text = Function.GetMoney(itemData.stUserInfo.nMONEY);
		nick.text = itemData.stUserInfo.szNick;
		btnText.text = AssetBundleManager.Instance.LanguageConvert ("5"); 

		LoadingProfileImage LPI= avatar.gameObject.GetComponent<LoadingProfileImage> ();

		// Avatar order: bots get the default texture and then an image looked up by nickname.
		// Users with no Facebook id get a built-in default, male when nSEX is 1. All others get
		// the default texture and then their Facebook image.
		if (itemData.stUserInfo.isBot == 1) {
			avatar.mainTexture = GameSceneManager.Instance.T_DefaultImg;
			LPI.GetBotProfileImg(itemData.stUserInfo.szNick,false);
		}
		else if (string.IsNullOrEmpty(itemData.stUserInfo.szFacebookID)) {
			if (itemData.stUserInfo.nSEX == 1) {
				avatar.mainTexture = FBManager.Instance.D_Male;
			} else {
				avatar.mainTexture = FBManager.Instance.D_Female; 
			}
		} else {
			avatar.mainTexture = GameSceneManager.Instance.T_DefaultImg; 
			LPI.GetProfileImg (itemData.stUserInfo.szFacebookID,false);
		}
	}
}
