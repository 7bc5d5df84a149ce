/*
 * Fills one blocked-user cell inside a two-slot block-list row. A tap on unblock goes to
 * MessageManager, which opens the confirmation popup for the stored user id. UpdateUI must run
 * first, because ClickUnBlock and GetUserId read the id it stores.
 */
using UnityEngine;

public class BlockUserItem : MonoBehaviour
{
	private string UserId;
	private string UserNick;
	
	public UITexture T_Img;
	public UILabel L_UserNick;
	public UILabel L_UnBlock;
	
	void Start()
	{
	
	}
	
	public string GetUserId()
	{
		return UserId;
	}
	
	public void UpdateUI(stMessageBlockUser itemData)
	{
		UserId = itemData.id;
		UserNick = itemData.nick;
		L_UserNick.text = UserNick;
		L_UnBlock.text = GameSceneManager.Instance.LanguageConvert(1410);
		
		// Bots load their image by nickname. Players without a Facebook id get a gender
		// placeholder, with sex 0 as male and any other value as female.
		if (itemData.isBot == 1) {
			T_Img.mainTexture = GameSceneManager.Instance.T_DefaultImg;
			T_Img.gameObject.GetComponent<LoadingProfileImage>().GetBotProfileImg(itemData.nick, false);
		}
		else {
			if (string.IsNullOrEmpty(itemData.facebookID)) {
				if (itemData.sex == 0) {
					T_Img.mainTexture = FBManager.Instance.D_Male;
				}
				else {
					T_Img.mainTexture = FBManager.Instance.D_Female;
				}
			}
			else {
				T_Img.mainTexture = GameSceneManager.Instance.T_DefaultImg;
				T_Img.gameObject.GetComponent<LoadingProfileImage>().GetProfileImg(itemData.facebookID, false);
			}
		}
	}
	
	public void ClickUnBlock()
	{
		MessageManager.Instance.ShowBlockPopup(UserId);
	}
}
