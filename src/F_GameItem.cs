/*
 * Shows one friend row. UpdateUI copies an stFriend record into private fields, fills the level,
 * nickname and chip labels and chooses a profile picture. The delete and message buttons then act
 * on the stored id and nickname.
 */
using UnityEngine;

public class F_GameItem : MonoBehaviour 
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

	void Start () 
    {	
	}
    //==============================================================
    // 유저 키 정보	
    //==============================================================
    public string getId()
    { 
        return id; 
    }
    public string getNick()
    { 
        return nick; 
    }
    //==============================================================
    // 유저 아이템 리스트	
    //==============================================================
	public void UpdateUI(stFriend itemData)
	{
		// 유저 키 정보
        userIdx = itemData.idx;
        id    = itemData.id;
       
        level = itemData.level;
        
        chip  = itemData.chip;

        nick  = itemData.nick;

        

        // 레벨
        L_Level.text = "Lv." + level;
        
        // 닉네임 
        L_Nick.text  = nick;

        // 머니 
		L_Chip.text = Function.GetMoney(chip,false,false);

        // Bots get the default texture first, and then LoadingProfileImage is asked for a bot
        // picture keyed by the nickname.
        if(itemData.isBot == 1)
        {
            T_Img.mainTexture = GameSceneManager.Instance.T_DefaultImg;
            T_Img.gameObject.GetComponent<LoadingProfileImage>().GetBotProfileImg(itemData.nick, false);
        }
        else
        {
            //프로필 이미지
            if(string.IsNullOrEmpty(itemData.facebookID))
            {
                // Players without a Facebook ID get a built-in picture: sex 0 selects the male
                // default and any other value selects the female one.
                if(itemData.sex == 0)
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
                // With a Facebook ID, the default texture is set before LoadingProfileImage is
                // asked for the picture of that ID, so the row is never left without an image.
                T_Img.mainTexture = GameSceneManager.Instance.T_DefaultImg;
                T_Img.gameObject.GetComponent<LoadingProfileImage>().GetProfileImg(itemData.facebookID, false);
            }
        }
	}
        	
	//==============================================================
    // 유저 친구 삭제	
    //==============================================================
    public void DeleteFriendBtn()
    {
        // Deletion is requested by the stored id, so UpdateUI must have run first; until then id
        // is null.
        MainHomeSocketProcess.Instance.Req_DeleteFriend(id);
    }
    //==============================================================
    // 친구 메세지 보내기	
    //==============================================================
    public void MessageSendBtn()
    {
        // The message popup is addressed by nickname rather than by id.
        WriteMessagePopup.Instance.ShowPopup(nick);
    }
}
