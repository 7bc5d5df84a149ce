/*
 * One row in the sent-requests list. UpdateUI caches the friend's fields, fills the labels and
 * picks the profile image. getId lets FriendsManager match rows against server data, and
 * ClickDelete asks the server to drop the request.
 */
using UnityEngine;

public class SentFriendItem : MonoBehaviour
{
	private long userIdx;
	private string id;
	private int level;
	private string nick;
	private long chip;

	public UITexture T_Img;
	public UILabel L_Level;
	public UILabel L_Nick;
	public UILabel L_Chip;

	void Start()
	{
	}

	public string getId()
	{
		return id;
	}

	public string getNick()
	{
		return nick;
	}

	public void UpdateUI(stFriend itemData)
	{
		userIdx = itemData.idx;
		id = itemData.id;
		level = itemData.level;
		nick = itemData.nick;
		chip = itemData.chip;

		L_Level.text = "Lv." + level;
		L_Nick.text = nick;
		L_Chip.text = Function.GetMoney(chip, false, false);

		// Bots get the default image and then a bot image looked up by nick. Users without a
		// Facebook id get a gendered default, with sex 0 as male. Everyone else gets the default
		// until their Facebook profile image loads.
		if(itemData.isBot == 1)
		{
			T_Img.mainTexture = GameSceneManager.Instance.T_DefaultImg;
			T_Img.gameObject.GetComponent<LoadingProfileImage>().GetBotProfileImg(itemData.nick, false);
		}
		else if(string.IsNullOrEmpty(itemData.facebookID))
		{
			if(itemData.sex == 0)
				T_Img.mainTexture = FBManager.Instance.D_Male;
			else
				T_Img.mainTexture = FBManager.Instance.D_Female;
		}
		else
		{
			T_Img.mainTexture = GameSceneManager.Instance.T_DefaultImg;
			T_Img.gameObject.GetComponent<LoadingProfileImage>().GetProfileImg(itemData.facebookID, false);
		}
	}

	// 요청 삭제
	public void ClickDelete()
	{
		// Only the server is asked here; the row goes away when a refreshed sent list no longer
		// contains this id.
		MainHomeSocketProcess.Instance.Req_DeleteFriend(id);
	}
}
