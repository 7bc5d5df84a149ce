/*
 * Runs a message-writing popup. ShowPopup opens it with an optional first recipient, Selectfriend
 * opens a friend picker built from gPTBuffer.f_MyList, and getMessage sends to the collected
 * recipients through MainHomeSocketProcess. Recipients live in nickList, which the picker edits in
 * place; savedNickList holds a copy taken when the picker opens so that ClickFriendCancel can
 * restore it. CheckShowPopup closes the picker before the popup itself, and OnChangeScroll keeps
 * the drag collider matched to the printed message height.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;

public class WriteMessagePopup : MonoBehaviour
{
    public static WriteMessagePopup Instance;
    public GameObject S_Blind;
    public Animator S_Edge;

    public GameObject SelectFriend_Obj;

    public UIScrollView dragScrollview;
    public BoxCollider boxCollider;

    public GameObject L_Warning;
    public UILabel L_Nick;
    public UILabel L_Message;
    public UIInput I_Message;

    string UserNick;

    //친구 닉네임 리스트바
    public UIScrollView Friend_ScrollView;
    public UIGrid Friend_Grid;
    public GameObject FriendItem;
    public GameObject FriendUser;
    List<string> nickList = new List<string>();
    
    List<GameObject> l_friend_user = new List<GameObject>();
    List<string> savedNickList = new List<string>();

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Moves the collider center by half the difference between the printed text height and the
        // collider height; text of 300 and a collider of 200 raise the center by 50.
        float offset = (L_Message.printedSize.y - boxCollider.size.y) / 2;
        boxCollider.center = new Vector3(boxCollider.center.x, boxCollider.center.y + offset, 0);
    }


    public bool CheckShowPopup()
    {
        if (SelectFriend_Obj.activeSelf == true)
        {
            ClickFriendCancel();
            return true;
        }
        if (S_Blind.activeSelf == true)
        {
            ClosePopup();
            return true;
        }
        return false;
    }
    public void ShowPopup(string nick)
    {
        // Recipients from an earlier opening are dropped, so each opening starts with an empty
        // list.
        nickList.Clear();

        S_Blind.SetActive(true);
        S_Edge.SetBool("on", true);

        L_Message.text = GameSceneManager.Instance.LanguageConvert(1419);
        I_Message.value = string.Empty;

        // An empty or null nick leaves the list empty and shows placeholder text 1418.
        if (nick != string.Empty && nick != null)
        {
            //닉네임 리스트 추가
            UserNick = nick;
            AddMsgNick(nick);
            L_Nick.text = UserNick + "; ";
        }
        else
        {
            L_Nick.text = GameSceneManager.Instance.LanguageConvert(1418);
        }
        dragScrollview.GetComponent<UIScrollView>().ResetPosition();
    }
    /// <summary>
    /// Adds nick only when no equal entry exists, so nickList never holds the same nick twice.
    /// </summary>
    public void AddMsgNick(string nick)
    {
        int Count = 0;

        for (int i = 0; i < nickList.Count; i++)
        {
            if (nickList[i].Equals(nick))
            {
                Count++;
            }
        }

        if (Count <= 0)
        {
            nickList.Add(nick);
        }
    }
    public void RemoveMsgNick(string nick)
    {

        for (int i = 0; i < nickList.Count; i++)
        {
            if (nickList[i].Equals(nick))
            {
                nickList.Remove(nickList[i]);
            }
        }

    }
    public void getMessage(){
        // Sends only when there is at least one recipient and the input is not empty; otherwise
        // the notice reports a missing recipient first, then an empty message.
        if (nickList.Count > 0 && I_Message.value != string.Empty)
        {
            MainHomeSocketProcess.Instance.Req_SendMessage(nickList, L_Message.text);
        }
        else
        {
            if (nickList.Count <= 0)
            {
                Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(1420), null);
            }
            else if (I_Message.value == string.Empty)
            {
                Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(1422), null);
            }
        }
    }

    /// <summary>
    /// When the printed text is taller than the collider, the collider grows to the text height and
    /// its center moves down by half the growth. A collider of 200 with text of 240 gets size 240
    /// and a center 20 lower, and the view springs up by 30.
    /// </summary>
    public void OnChangeScroll()
    {
        if (boxCollider.size.y < L_Message.printedSize.y)
        {
            float offset = (boxCollider.size.y - L_Message.printedSize.y) / 2;
            boxCollider.center = new Vector3(boxCollider.center.x, boxCollider.center.y + offset, 0);
            boxCollider.size = new Vector3(boxCollider.size.x, L_Message.printedSize.y, 0);
            dragScrollview.GetComponent<SpringPanel>().target = new Vector2(0, dragScrollview.transform.localPosition.y + 30);
            dragScrollview.GetComponent<SpringPanel>().enabled = true;
        }
        else if (boxCollider.size.y > L_Message.printedSize.y)
        {
            // Shrinking happens only while the collider is taller than 215, so a collider at or
            // below 215 is never reduced.
            if (boxCollider.size.y > 215)
            {
                float offset = (boxCollider.size.y - L_Message.printedSize.y) / 2;
                boxCollider.center = new Vector3(boxCollider.center.x, boxCollider.center.y + offset, 0);
                boxCollider.size = new Vector3(boxCollider.size.x, L_Message.printedSize.y, 0);
                dragScrollview.GetComponent<SpringPanel>().target = new Vector2(0, dragScrollview.transform.localPosition.y - 30);
                dragScrollview.GetComponent<SpringPanel>().enabled = true;
            }
        }
    }

    public void Selectfriend()
    {
        // Opening the picker is refused once more than 10 recipients are held.
        if (nickList.Count > 10)
            return;

        // A copy is taken, so picker edits to nickList can be undone by ClickFriendCancel.
        savedNickList = new List<string>(nickList);
        SelectFriend_Obj.SetActive(true);
        FriendListUpdateInfo();

    }

    //친구 리스트 정보
    public void FriendListUpdateInfo(){
        l_friend_user.Clear();
        NGUITools.DestroyChildren(Friend_Grid.gameObject.transform);
        // An empty or null friend list shows the warning and builds no rows.
        if (gPTBuffer.f_MyList == null || gPTBuffer.f_MyList.Count == 0)
        {
            if (L_Warning.activeSelf == false)
            {
                L_Warning.SetActive(true);
            }
            return;
        }
        else
        {
            if (L_Warning.activeSelf)
            {
                L_Warning.SetActive(false);
            }
        }


        int line = 0;
        if (gPTBuffer.f_MyList.Count % 3 == 0)
        {
            line = gPTBuffer.f_MyList.Count / 3;
        }else
        {
            line = gPTBuffer.f_MyList.Count / 3 + 1;
        }
        

        for (int i = 0; i < line; i++)
        {

            GameObject TestList = NGUITools.AddChild(Friend_Grid.gameObject, FriendItem);
            //현재 카운트 
            //출력시 3줄 될떄까지
            //현재 줄 * 3
            int getItemCount = 0;
            //현재 친구목록 3이상이면

            if ((i + 1) * 3 <= gPTBuffer.f_MyList.Count)
            {
                getItemCount = 3;
            }
            else
            {
                getItemCount = gPTBuffer.f_MyList.Count - (i * 3);
            }
            for (int a = 0; a < getItemCount; a++)
            {
                stFriend getData = gPTBuffer.f_MyList[i * 3 + a];
                GameObject TestUser = NGUITools.AddChild(TestList, FriendUser);
                WriteFriendItem UserInfo = TestUser.GetComponent<WriteFriendItem>();

                // A friend cell starts selected when its nick is already in nickList.
                UserInfo.UpdateUI(getData, ClickSelect(getData.nick));
                TestUser.transform.localPosition = new Vector3(-290 + a * 290, 0, 0);
                l_friend_user.Add(TestUser);
            }
        }
        Friend_Grid.Reposition();
        Friend_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }


    private bool ClickSelect(string nick)
    {
        for (int i = 0; i < nickList.Count; i++)
        {
            if (nickList[i] == nick)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Confirms the picker edits by rebuilding the label as "nick; " for each recipient, or as
    /// placeholder 1418 when none remain.
    /// </summary>
    public void ClickFriendOk()
    {
        SelectFriend_Obj.SetActive(false);

        if (nickList.Count > 0)
        {
            L_Nick.text = string.Empty;

            for (int i = 0; i < nickList.Count; i++)
            {
                L_Nick.text += nickList[i] + "; ";
            }
        }
        else
        {
            L_Nick.text = GameSceneManager.Instance.LanguageConvert(1418);
        }
    }
    public void ClickFriendCancel()
    {
        // Restores the saved list only while the picker is open; when the picker is already
        // closed, the list is left as it is.
        if (SelectFriend_Obj.activeSelf)
        {
            nickList.Clear();
            nickList.AddRange(savedNickList);
        }
        SelectFriend_Obj.SetActive(false);
    }

    public void ClosePopup()
    {
        ClickFriendCancel();
        nickList.Clear();
        L_Nick.text = string.Empty;
        S_Edge.SetBool("on", false);
        S_Blind.SetActive(false);
    }
}
