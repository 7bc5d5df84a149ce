/*
 * Animation-event hooks that pass light, blind and edge timing to MiniSlotManager. MoveEnd also
 * moves the light back to its start position and hides it.
 */
using UnityEngine;

public class MiniLightEvent : MonoBehaviour
{
	
	public void MoveStart()
	{
		MiniSlotManager.Instance.LightMoveStart();
	}
	
	public void MoveEnd()
	{
		MiniSlotManager.Instance.LightEnd();
		gameObject.transform.localPosition = new Vector3(0.0f, -292.0f, 0.0f);
		gameObject.SetActive(false);
	}
	
	public void Blind_Off()
	{
		MiniSlotManager.Instance.Blind_Off();
	}
	
	public void Edge_End()
	{
		MiniSlotManager.Instance.EdgeEnd();
	}
	
}
