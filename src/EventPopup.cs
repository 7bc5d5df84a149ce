/*
 * Shifts the popup up by ScreenOffset once on start; Popup_End hides it.
 */
using UnityEngine;

public class EventPopup : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{	
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y+gPTBuffer.ScreenOffset, 0);
	}

	public void Popup_End()
	{
		gameObject.SetActive(false);
	}
}
