/*
 * Runs a looping roll animation on one jackpot digit chip and then shows its final digit.
 * SetChipNum starts the roll on the first call and adds loops on every call. MoveEnd, called once
 * per finished loop, or SetEndChip at once, shows the digit sprite, sends ChipAniEnd and resets
 * through ChipInitialize.
 */
using UnityEngine;

public class ChipAniEvent : MonoBehaviour {
	bool	b_Move	= false;
	int loop_count = 0;
	int loop_temp;
	int Chip_Num; 
	bool bInitialize;
	bool bActive = true;
	GameObject returnObj;
	public bool getMoveBool(){return b_Move;}

	public void ChipInitialize()
	{
		bInitialize = true;
		loop_temp = 0;
		Chip_Num = 0;
		GetComponent<Animator>().SetBool("chip_start",false);	
		b_Move =false;
	}
	public void SetChipNum(GameObject obj, char num, int loopCnt,bool active)
	{
		bInitialize = false;
		returnObj = obj;
		bActive = active;
		if(b_Move == false)
		{
			loop_count = 0;
			b_Move =true;
			// num must be a digit character, or Convert.ToInt32 throws; for example '7' gives 7,
			// later shown as "c_jackpot_num_7".
			Chip_Num =(int)System.Convert.ToInt32(num.ToString());
			GetComponent<Animator>().SetBool("chip_start",true);	
			GetComponent<UISprite>().spriteName = "c_jackpot_num_move";
		}
		// Loop counts add up while the chip moves, so calls with 3 and then 2 need five MoveEnd
		// calls.
		loop_count += loopCnt;
	}

	public void MoveEnd()
	{
		loop_temp++;
		if(loop_temp >= loop_count)
		{
			GetComponent<UISprite>().spriteName ="c_jackpot_num_" + Chip_Num;
			gameObject.SetActive(bActive);
			if(returnObj.activeSelf)
				returnObj.SendMessage("ChipAniEnd",bActive);
			ChipInitialize();
		}
	}

	public void SetEndChip(GameObject obj)
	{
		// After a reset there is no pending result, so nothing is shown or sent.
		if(bInitialize)return;
		GetComponent<UISprite>().spriteName ="c_jackpot_num_" + Chip_Num;					
		gameObject.SetActive(bActive);
		if(returnObj.activeSelf)
			obj.SendMessage("ChipAniEnd",bActive);
		ChipInitialize();
	}
}
