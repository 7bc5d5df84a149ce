/*
 * Shows a whole-second countdown that hides itself at zero. StopDelay hides it early.
 */
using UnityEngine;

public class Panel_StartDelay : MonoBehaviour {

	bool bStart;
	float fStartTime;
	int nTime = -1;

	public UILabel _lbTime;
		
	// Update is called once per frame
	void Update () {
		if (bStart) {
			// Both times are truncated, so starting at 10.7 with 5 shows 3 at 12.3. A start value
			// of zero or less hides at once.
			int sec = (int)fStartTime + nTime - (int)Time.time;

			_lbTime.text = sec.ToString ();

			if (sec <= 0)
			{
				bStart = false;
				gameObject.SetActive(false);
				return;
			}


		}
	}
	
	public void StartDelay(int time)
	{


		nTime = time;
		bStart = true;
		fStartTime = Time.time;

		gameObject.SetActive(true);
	}

	public void StopDelay()
	{

		nTime = -1;
		bStart = false;

		gameObject.SetActive(false);
	}
}
