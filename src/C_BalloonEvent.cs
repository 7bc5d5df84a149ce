/*
 * Hides its object two seconds after Init resets the elapsed-time counter.
 */
using UnityEngine;

public class C_BalloonEvent : MonoBehaviour 
{

	private float TimeCheck;
	
	public void Init ()
	{
		TimeCheck = 0;
	}

	void Update () 
	{
		TimeCheck += Time.deltaTime;

		if(TimeCheck >= 2)
        {
			this.gameObject.SetActive(false);
		}
	
	}
	 
}
