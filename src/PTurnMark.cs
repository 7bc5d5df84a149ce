/*
 * Singleton that shows whose turn it is with five marker sprites, one for each seat 0 to 4.
 * SetTurnMark lights exactly one of them, and Reset and HideTurnMark hide them all. Every loop
 * indexes 0 to 4, so uTurnMark needs at least five entries.
 */
using UnityEngine;

public class PTurnMark : MonoBehaviour {
	
	public static new PTurnMark Instance;

	public UISprite[] uTurnMark;
	public UISprite uWinBox;

	void Awake(){
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		Reset ();
	}
	
	public void Reset(){
		for (int i=0; i<5; i++) {
			uTurnMark[i].enabled = false;	
		}
	}
	
	public void SetTurnMark(int playerPos){
		// A position outside 0 to 4 leaves the current marks unchanged.
		if (playerPos < 0 || playerPos > 4)
			return;
		
		for (int i=0; i<5; i++) {
			if(playerPos == i)
				uTurnMark[i].enabled = true;
			else 
				uTurnMark[i].enabled = false;
		}
	}

	public void HideTurnMark(){
		for (int i=0; i<5; i++) {
			uTurnMark [i].enabled = false;
		}
	}

	public void EnableWinBox(bool onOff, int player){
		// A seat outside 0 to 4, or onOff false, returns without touching anything. Otherwise all
		// turn marks are hidden.
		if (player < 0 || player > 4)
			return;
		
		if (onOff == false)
			return;

		for (int i=0; i<5; i++) {
			uTurnMark [i].enabled = false;
		}

		switch (player) {
		case 0:	
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		}
			
	}
}
