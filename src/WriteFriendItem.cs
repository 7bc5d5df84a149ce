/*
 * Selectable friend cell in the write-message popup. A tap toggles the highlight and adds the
 * friend's nickname to the popup's nickname list or removes it.
 */
using UnityEngine;

public class WriteFriendItem : MonoBehaviour
{
	private string UserId;
	private string UserNick;
	
	public UITexture T_Img;
	public UILabel L_UserNick;
	
	public bool b_Select;
	public GameObject Select_Obj;
	
	void Start()
	{
	
	}
	
	public string GetUserId()
	{
		return UserId;
	}
	
	public void UpdateUI(stFriend itemData, bool select)
	{
		UserId = itemData.id;
		UserNick = itemData.nick;
		L_UserNick.text = UserNick;
		// b_Select is the state PressItem flips, so it must match Select_Obj from the start.
		b_Select = select;
		if (b_Select)
		{
			Select_Obj.SetActive(true);
		}
		else
		{
			Select_Obj.SetActive(false);
		}
		
		// There is no bot case here. Players without a Facebook id get a gender placeholder, sex 0
		// male and otherwise female.
		if (string.IsNullOrEmpty(itemData.facebookID))
		{
			if (itemData.sex == 0)
			{
				T_Img.mainTexture = FBManager.Instance.D_Male;
			}
			else
			{
				T_Img.mainTexture = FBManager.Instance.D_Female;
			}
		}
		else
		{
			T_Img.mainTexture = GameSceneManager.Instance.T_DefaultImg;
			T_Img.gameObject.GetComponent<LoadingProfileImage>().GetProfileImg(itemData.facebookID, false);
		}
	}

	public void PressItem()
	{
		if (b_Select)
		{
			WriteMessagePopup.Instance.RemoveMsgNick(UserNick);
			Select_Obj.SetActive(false);
			b_Select = false;
		}
		else
		{
			WriteMessagePopup.Instance.AddMsgNick(UserNick);
			
			Select_Obj.SetActive(true);
			b_Select = true;
		}
	}
}
