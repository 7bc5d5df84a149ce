/*
 * Passes NGUI press and release on this object to MiniSlotManager.
 */
using UnityEngine;

public class MiniSlotEvent : MonoBehaviour
{
	void OnPress(bool isDown)
    {
        MiniSlotManager.Instance.MiniSlot_Touch(isDown);
    }
	
	void OnClick()
    {
		
    }
	
	public void Disable()
    {
    }
}
