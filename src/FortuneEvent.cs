/*
 * Receives animation events from the fortune effects and forwards each one to FortuneManager.
 */
using UnityEngine;

public class FortuneEvent : MonoBehaviour {

    public void FortuneFxChipOpen()
    {
        FortuneManager.Instance.CookieOpen();
    }

    public void FortuneFxEnd()
    {
        gameObject.SetActive(false);
    }

    void ChipAniEnd()
    {
        FortuneManager.Instance.ShowLight();
    }

    void LightMoveStart()
    {
        FortuneManager.Instance.LightMoveStart();
    }

    void LightEnd()
    {
        FortuneManager.Instance.PopupClose();
        // LightEnd also puts the light object back at its start position and hides it, ready for
        // the next popup.
        gameObject.transform.localPosition = new Vector3(0f, -127f, 0f);
        gameObject.SetActive(false);
    }
}
