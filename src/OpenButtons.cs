/*
 * Shows or hides the open/close choice and sends an S_CARDOPEN carrying the player's serial, ID
 * and current step. nISOPEN is 1 when the player chooses to open and 0 when the player chooses to
 * close.
 */
using UnityEngine;

public class OpenButtons : MonoBehaviour
{
    public void SetEnable(bool bIsEnable)
    {
        gameObject.SetActive(bIsEnable);
    }

    public void OnOpen()
    {
        S_CARDOPEN send = new S_CARDOPEN();
        send.nISOPEN = 1;
        send.nSTEP = GameMain.Instance.GetStep();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.stUSER.szID = gPTBuffer.stMyInfo.szID;
        send.send();
    }

    public void OnClose()
    {
        S_CARDOPEN send = new S_CARDOPEN();
        send.nISOPEN = 0;
        send.nSTEP = GameMain.Instance.GetStep();
        send.stUSER.nSERIAL = GameMain.Instance.GetPlayerSerial(0);
        send.stUSER.szID = gPTBuffer.stMyInfo.szID;
        send.send();
    }
}
