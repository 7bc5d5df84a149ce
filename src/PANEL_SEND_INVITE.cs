/*
 * Runs the invite window: a grid of InviteItem rows, one per user ID and amount of money, over a
 * dimming backdrop. Start fills in the header labels and hides the panel. EnableWindow always
 * empties the list first, then either fades the backdrop in and brings the panel forward, or
 * pushes the panel back. Rows are added and removed by ID, and clicking a row's invite button
 * sends an S_SESSIONINVITE packet for that ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class PANEL_SEND_INVITE : MonoBehaviour
{
    public static PANEL_SEND_INVITE _Instance;          // 어디서든 접근
    
    public UISprite _sprWallScreen;
    public UILabel _lbID;
    public UILabel _lbMoney;

    public InviteItem _SelectInviteItem;
    public GameObject _pfInviteItem;
    public UIGrid _grid;

    List<GameObject> _listInviteItem;

    void Awake()
    {
        _Instance = this;
        _listInviteItem = new List<GameObject>();
    }

    void Start()
    {
        SetUIText();

        // Kept at depth -80 while hidden; EnableWindow raises it to 80 when the window opens.
        gameObject.GetComponent<UIPanel>().depth = -80;
        gameObject.SetActive(false);
    }

    void SetUIText()
    {
        _lbID.text = GTEXT.get(GTEXTIDX.T_D_ID);
        _lbMoney.text = GTEXT.get(GTEXTIDX.T_D_MONEY);
    }

    void SetBlendWallScreen(float blend)
    {
        _sprWallScreen.color = new Color(1f, 1f, 1f, blend);
    }

    public void CreateListUser(string id, long money)
    {
        // NGUITools.AddChild parents the new row under the grid; nothing is repositioned here, and
        // Reposition lays out the rows.
        GameObject objGrid = NGUITools.AddChild(_grid.gameObject, _pfInviteItem);

        InviteItem temp = (InviteItem)objGrid.GetComponent("InviteItem");
        temp.SetID(id);
        temp.SetMoney(money);

        _listInviteItem.Add(objGrid);
    }

    public void DeleteListUser(string id)
    {
        for (int i = 0; i < _listInviteItem.Count; i++)
        {
            GameObject objGrid = _listInviteItem[i];

            InviteItem tempGrid = (InviteItem)objGrid.GetComponent("InviteItem");
            string inseertID = tempGrid.GetID();

            // Only the first row with a matching ID is removed; breaking right after Remove keeps
            // the loop off the shortened list.
            if (inseertID.Equals(id))
            {
                DestroyImmediate(objGrid.gameObject);
                _listInviteItem.Remove(objGrid);
                break;
            }
        }
    }

    public void ResetContents()
    {
        for (int i = 0; i < _listInviteItem.Count; i++)
        {
            GameObject objGrid = _listInviteItem[i];
            // Rows are destroyed immediately, and the list is then emptied and the selection
            // cleared.
            DestroyImmediate(objGrid.gameObject);
        }

        _listInviteItem.Clear();
        _listInviteItem = new List<GameObject>();
       
        _SelectInviteItem = null;
    }

    public void EnableWindow(bool onOff)
    {
        ResetContents();

        if (onOff == true)
        {
            SetBlendWallScreen(0.0f);

            AniTickMgr.Instance.AddAniObject(_sprWallScreen.gameObject, false);
            // Fades the backdrop from alpha 0 to 0.7 after it has been reset to transparent above.
            AniTickMgr.Instance.SetAniBlend(_sprWallScreen.gameObject, _sprWallScreen, 20, 0.0f, 0.7f);
            AniTickMgr.Instance.EnableActiveMode(_sprWallScreen.gameObject, true, AniTickMgr.Instance.aniAutoDel);

            gameObject.GetComponent<UIPanel>().depth = 80;
            gameObject.transform.localPosition = new Vector3(0, 0, -80);
        }
        else
        {
            gameObject.GetComponent<UIPanel>().depth = -80;
            gameObject.transform.localPosition = new Vector3(0, 0, 80);
        }

        gameObject.SetActive(onOff);
        _grid.Reposition();
    }
    
    public void Reposition()
    {
        _grid.Reposition();
    }

    void OnClickInviteList(GameObject obj)
    {
        InviteItem temp = (InviteItem)obj.GetComponent("InviteItem");
        temp.SetFocusBlend(true);
    }

    public void OnCancel()
    {
        EnableWindow(false);
    }

    public void OnInvite(GameObject obj)
    {
        // The clicked object is a button whose parent holds the InviteItem; after the packet is
        // sent, that row's button is disabled.
        InviteItem temp = obj.transform.parent.gameObject.GetComponent<InviteItem>();
        if (temp != null)
        {
            S_SESSIONINVITE sendPacket = new S_SESSIONINVITE();

            sendPacket.szID = temp.GetID();
            sendPacket.send();

            temp.SetBtnEnable(false);
        }
    }
}
