/*
 * Shows one activecon button and sends its stored index when clicked. The packet goes from the
 * local player to the user in the profile view. BADUKI games use the unqualified packet type with
 * B_ProfileManager; every other game uses the CS packet with C_ProfileManager.
 */
using UnityEngine;
using Newtonsoft.Json;
using Candy;

public class ActiveconItem : MonoBehaviour {

    public int              itemIndex;

    public UISprite         S_Icon;

    public void SetItem(ActiveconDATA data, bool collider)
    {
        // Kept so ClickItem can send this index later, after the data object is gone.
        itemIndex = data.Index;
        S_Icon.spriteName = data.BTN;

        SetCollider(collider);
    }

    public void ClickItem()
    {
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            S_ACTIVECONSEND send    = new S_ACTIVECONSEND();
            send.szID   = gPTBuffer.stMyInfo.szID;
            send.szToID    = B_ProfileManager.Instance.userId;
            send.nEINDEX    = itemIndex;
            send.send();
        }
        else
        {
            CS.S_ACTIVECONSEND send = new CS.S_ACTIVECONSEND();
            send.szID = gPTBuffer.stMyInfo.szID;
            send.szToID = C_ProfileManager.Instance.userId;
            send.nEINDEX = itemIndex;
            send.send();
        }
        
        
    }

    public void SetCollider(bool bCollider)
    {
        // A BoxCollider must sit on the same object, or this call fails.
        gameObject.GetComponent<BoxCollider>().enabled = bCollider;
    }
}
