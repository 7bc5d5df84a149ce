/*
 * One recycled row in a scroll list of invitable Facebook friends. The list calls OnChangeItem to
 * point the row at an entry of FBManager.invitable_facebook_friends. That method stores the index
 * and fills the name, the invite label and the picture. UpdateData redraws the same entry, a
 * coroutine downloads the picture, and ClickInvite passes the stored id and picture URL to
 * FBManager.InviteFriends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class FaceBookItem : UIReuseScrollViewItem {


    public UITexture T_Img;
    public GameObject spine_loading;
    public UILabel L_Name;
    public UILabel L_Invite;

    /// <summary>
    /// -1 means no entry has been shown yet, so the first OnChangeItem with any valid index always
    /// redraws.
    /// </summary>
    private int iCurrIndex = -1;
    private string id;
    private string facebookName;
    private string pictureUrl;

	void Start () 
    {
        
	}

    //==============================================================
    // 페이스북 키 정보		
    //==============================================================
    public string getId()
    {
        return id;
    }
    public string getName()
    {
        return facebookName;
    }
    //==============================================================
    // 페이스북 아이템 갱신
    //==============================================================
    public override bool OnChangeItem(int index)
    {
        // Returns false without redrawing in three cases: the list is missing, the index is
        // outside 0 to Count-1, or the row already shows that index.
        if(FBManager.Instance.invitable_facebook_friends == null || 
            FBManager.Instance.invitable_facebook_friends.Count <= index || 
            0 > index || 
            this.iCurrIndex == index)
        {
            return false;
        }

        FaceBookFriend data = FBManager.Instance.invitable_facebook_friends[index];
        if( data != null )
        {
            // 입력된 번호를 현재 인덱스 값으로 셋팅
            this.iCurrIndex = index;
            
            UpdateUI(data);
            
            return true;
        }
        else
        {
            return false;
        }
    }
	//==============================================================
    // 페이스북 데이타 갱신
    //==============================================================
    public override bool UpdateData()
    {
        if(base.UpdateData())
        {
            // Reads the entry at the index stored by the last successful OnChangeItem.
            FaceBookFriend data = FBManager.Instance.invitable_facebook_friends[this.iCurrIndex];

            if( data != null )
            {                
                UpdateUI(data);
                return true;
            }            
        }

        return false;
    }
    //==============================================================
    // 페이스북 결과값 입력	
    //==============================================================
    public void UpdateUI(FaceBookFriend itemData)
   {
        // 유저 키 정보
        id       = itemData.Id;
        facebookName   = itemData.Name;
        pictureUrl = itemData.pictureUrl;

        // 페이스북 이름
        L_Name.text = itemData.Name;

        // The invite label text comes from language entry 5.
        L_Invite.text = GameSceneManager.Instance.LanguageConvert(5);

        // A recycled row may still be downloading the previous friend's picture. Stopping that
        // download first keeps the old image from landing on this row.
        StopCoroutine("LoadingProfileImg");
        if(string.IsNullOrEmpty(pictureUrl))
        {
            // With no picture URL, the male default image is shown and no download starts.
            T_Img.mainTexture = FBManager.Instance.D_Male;
        }
        else
        {
            StartCoroutine("LoadingProfileImg");
        }
   }

    //=============================================================
    // 페이스북 프로필 이미지 갱신	
    //=============================================================
    public IEnumerator LoadingProfileImg()
    {
        WWW profilePicture = new WWW(pictureUrl);
        // The 50x50 texture only serves as a container; LoadImageIntoTexture replaces its size and
        // pixels with the downloaded image.
        Texture2D tex = new Texture2D(50, 50, TextureFormat.ARGB32, false);

        yield return profilePicture;

        // The loading spinner is hidden as soon as the request finishes.
        spine_loading.SetActive(false);

        profilePicture.LoadImageIntoTexture(tex);
        T_Img.mainTexture = tex;

    }
    //===============================================================
    // 페이스북  초대 버튼	
    //===============================================================
    public void ClickInvite()
    {
        FBManager.Instance.InviteFriends(id, pictureUrl);
    }
}
