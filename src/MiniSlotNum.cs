/*
 * Animates one slot digit through the Animator's start, move, end and zoom bools. It spins
 * loop_cnt times, shows its sprite, then reports to MiniSlotManager. Index 4 shows a suffix chosen
 * from the payout's digit count instead of a number.
 */
using UnityEngine;

public class MiniSlotNum : MonoBehaviour 
{
	int Idx;

	int slot_num;
	int loop_cnt;
	int loop_temp;

	Animator	Num_Ani;
	UISprite	Num_Sprite;


	// Use this for initialization
	void Start () 
	{
		// These components are cached here, so SetSlot, Init and the other calls need Start to
		// have run first.
		Num_Ani 	= 	gameObject.GetComponent<Animator>();
		Num_Sprite	=	gameObject.GetComponent<UISprite>();
	}

	public void Init()
	{
		Num_Sprite.spriteName = "mh_mini_num_luck";
	}

	public void SetSlot(int idx, int num, int loopCnt)
	{
		Idx = idx;
		loop_temp = 0;
		slot_num = num;
		loop_cnt = loopCnt;
		Num_Ani.SetBool("start", true);
	}

	public void Start_End()
	{
		Num_Ani.SetBool("start", false);
		Num_Ani.SetBool("move", true);
		Num_Sprite.spriteName = "mh_mini_num_11";
	}

	public void Move_End()
	{
		// Each call counts one spin. For example, with loop_cnt 21, the 21st call switches from
		// move to end.
		loop_temp++;

		if (loop_cnt <= loop_temp)
		{
			Num_Ani.SetBool("move", false);
			Num_Ani.SetBool("end", true);
		}
	}

	public void End_End()
	{
		Num_Ani.SetBool("end", false);

		if (Idx == 4)
		{
			// A 7-digit payout shows the "k" sprite and a 6-digit one shows "00"; any other length
			// shows "0".
			if (MiniSlotManager.Instance.getTotalChip().ToString().Length == 7)
			{
				Num_Sprite.spriteName = "mh_mini_num_k";
			}else if(MiniSlotManager.Instance.getTotalChip().ToString().Length == 6)
			{
				Num_Sprite.spriteName = "mh_mini_num_00";
			}else
			{
				Num_Sprite.spriteName = "mh_mini_num_0";
			}
		}else
		{
			Num_Sprite.spriteName = "mh_mini_num_" + slot_num;
		}

		MiniSlotManager.Instance.Num_Ani_End();
	}

	public void StartZoom()
	{
		Num_Ani.SetBool("zoom", true);
	}

	public void Zoom_End()
	{
		MiniSlotManager.Instance.Zoom_End();
		Num_Ani.SetBool("zoom", false);
	}
}
