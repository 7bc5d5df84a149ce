/*
 * Plays a result banner. Init hides the banner and resets the stamp positions and animator flags,
 * and SetLabelText shows the chip amount in win or lose colours. Stamp_Move_Start tweens one stamp
 * per call, and Final_Stamp_Start triggers the final stamp after a delay. table_idx picks the
 * start position and the banner variant, move_table_idx picks the end position, and moveCnt and
 * stampCnt track progress until the next Init.
 */
using UnityEngine;
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class C_ResultAniEvent : MonoBehaviour 
{
	public UISprite			S_BG;
	public UILabel			L_Chip;

	public GameObject		S_Result_Text;
	public GameObject[]		Stamp_Move;
	public Animator			Final_Stamp;

	public int				table_idx;
	public int				move_table_idx;
	public int				moveCnt;

	public int				stampCnt;

	long					first_money = 0;

	public void Init()
	{
		Final_Stamp.SetBool( "stamp1", false );
		Final_Stamp.SetBool( "stamp2", false );
		Final_Stamp.SetBool( "stamp3", false );

		L_Chip.gameObject.GetComponent<Animator>().enabled = false;
		S_BG.gameObject.SetActive( false );
		L_Chip.gameObject.SetActive( false );
		S_Result_Text.SetActive( false );

		for( int i=0; i<Stamp_Move.Length; i++ )
		{
			Stamp_Move[i].transform.localPosition = new Vector3(C_Const.STAMP_MOVE_XY[table_idx, 0], C_Const.STAMP_MOVE_XY[table_idx, 1], 0f);
			Stamp_Move [i].GetComponentInChildren<Animator> ().SetBool ("stamp_move", false);
		}

		this.move_table_idx = 0;
		this.moveCnt	= 0;
		this.stampCnt	= 0;
	}

	public void Stamp_Move_Start()
	{
		Stamp_Move [moveCnt].GetComponentInChildren<Animator> ().SetBool ("stamp_move", true);

		// Each call adds a fresh TweenPosition that waits 0.55 s, runs for 0.19 s and then calls
		// TweenEnd, which removes it; moveCnt advances so the next call moves the next stamp, and
		// it must stay below Stamp_Move.Length.
		TweenPosition tween = Stamp_Move [moveCnt].AddComponent <TweenPosition>();
		tween.from = new Vector3(C_Const.STAMP_MOVE_XY[table_idx, 0], C_Const.STAMP_MOVE_XY[table_idx, 1], 0f);
		tween.to = new Vector3( C_Const.STAMP_MOVE_END_XY[move_table_idx, 0], C_Const.STAMP_MOVE_END_XY[move_table_idx, 1], 0f);
		tween.delay		= 0.55f;
		tween.duration	= 0.19f;
		tween.callWhenFinished = "TweenEnd";
		tween.eventReceiver = this.gameObject;
		tween.enabled	= true;

		moveCnt++;
	}

	public void Final_Stamp_Start()
	{
		// Nothing plays when stampCnt is 0; otherwise, 0.75 s later, the bool named stamp plus the
		// count is set, e.g. a count of 2 sets stamp2.
		if( stampCnt > 0 )
		{
			Invoke( "Stamp_Start", 0.75f );
		}
	}

	public void Stamp_Start()
	{
		string stamp = "stamp" + stampCnt;
		Final_Stamp.SetBool( stamp, true );
		SOUND.Instance.play (SOUNDIDX.Win, false);
	}

	public void SetLabelText( Int64 money )
	{
		this.first_money = money;

		if (!S_BG.gameObject.activeSelf) {
			S_BG.gameObject.SetActive (true);
		}

		if (!L_Chip.gameObject.activeSelf) {
			L_Chip.gameObject.SetActive (true);
		}

		if (!S_Result_Text.activeSelf) {
			S_Result_Text.SetActive (true);
		}

		// Only a negative amount uses the lose banner and the red gradient, so zero takes the win
		// branch; table_idx 0 picks the result2 sprites.
		if ( money < 0 ) 
		{				
			if (table_idx == 0) 
			{
				S_BG.spriteName = "ig_bg_result2_lose";
			} 
			else 
			{
				S_BG.spriteName = "ig_bg_result_lose";
			}

			L_Chip.gradientTop = SetColor (255f, 176f, 122f);
			L_Chip.gradientBottom = SetColor (255f, 49f, 4f);
			L_Chip.effectColor = SetColor (40f, 7f, 7f);
			L_Chip.text = Function.GetMoney (money, true, false);
		} 
		else 
		{
			if (table_idx == 0) 
			{
				S_BG.spriteName = "ig_bg_result2";
			} 
			else 
			{
				S_BG.spriteName = "ig_bg_result";
			}

			L_Chip.gradientTop = SetColor (255f, 236f, 186f);
			L_Chip.gradientBottom = SetColor (255f, 173f, 48f);
			L_Chip.effectColor = SetColor (66f, 41f, 10f);
			L_Chip.text = Function.GetMoney (money, true, false);
		}
	}

	private Color SetColor(float r, float g, float b)
	{
		// Scales 0–255 channels to 0–1, e.g. 255 gives 1.0 and 49 gives about 0.19.
		Color col = new Color (r / 255f, g / 255f, b / 255f);
		return col;
	}

	public void TweenEnd( UITweener tweenpos )
	{
		Destroy (tweenpos);
	}
}
