/*
 * One row in the received-requests list. UpdateUI caches the friend's fields and fills the labels.
 * FriendsManager finds rows through getId, and the two buttons answer this request.
 */
using UnityEngine;

public class RecvFriendItem : MonoBehaviour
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
	public UILabel L_OK;
	public UILabel L_NO;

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

		// Button captions come from language entries 1522 and 1523.
		L_OK.text = GameSceneManager.Instance.LanguageConvert(1522);
		L_NO.text = GameSceneManager.Instance.LanguageConvert(1523);
	}

	// 수락
	public void ClickOk()
	{
		// Sends 1 to accept and 0 to refuse; the row is removed later, in
		// FriendsManager.FriendResponse.
		MainHomeSocketProcess.Instance.Req_FriendResponse(id, 1);
	}

	// 거절
	public void ClickNo()
	{
		MainHomeSocketProcess.Instance.Req_FriendResponse(id, 0);
	}
}
