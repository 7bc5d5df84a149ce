/*
 * Runs a one-round mini slot popup, driven by Spine animation events. BgAniStart shows the blind
 * and plays the intro; HandAniEnd reacts to events to chain the title, hand and coin steps and
 * unlock the touch collider. MiniSlot_Touch(false) sends the spin request, and SetSlotInfo starts
 * the five MiniSlotNum digits with the result. The digits report back through Num_Ani_End and
 * Zoom_End, which start the payout animation; LightMoveStart credits totalChip. LightEnd and
 * EdgeEnd close the popup and reset it for the next round.
 */
using UnityEngine;

public class MiniSlotManager : MonoBehaviour
{
	public static MiniSlotManager Instance;

	public UISprite S_Blind;
	public GameObject Edge;

	public Spine.Unity.SkeletonAnimation Slot_Title;
	public Spine.Unity.SkeletonAnimation Slot_Edge;
	public Spine.Unity.SkeletonAnimation Slot_Ani;
	public Spine.Unity.SkeletonAnimation Slot_Gear;
	public Spine.Unity.SkeletonAnimation Slot_Coin;
	public Spine.Unity.SkeletonAnimation Slot_Hand;

	public GameObject[] Slot_Num;

	/// <summary>
	/// Counts digits that have finished their stop animation in this round; SetSlotInfo resets it
	/// to zero.
	/// </summary>
	private int NumAniEndCnt;

	public Animator Slot_Count;
	public UILabel	l_Bat_Count;
	public UILabel	l_Left_Count;

	public GameObject Cookie_Light;
	public GameObject ChipObj;

	private int firstNumer;
	private int secondNumer;
	private int thirdNumer;
	private int fourthNumer;
	private int fifthNumer;
	
	/// <summary>
	/// Payout from the last result, credited in LightMoveStart; MiniSlotNum also reads its digit
	/// count to pick the suffix sprite.
	/// </summary>
	private long totalChip;
	
	public BoxCollider	Slot_Edge_Collider;
	
	public GameObject	Close_Obj;

	/// <summary>
	/// Lets Zoom_End run its payout step once per round even though every digit calls it;
	/// BgAniStart sets it back to true.
	/// </summary>
	private bool b_Zoom = true;

	void Awake(){
		Instance = this;
	}

	void Start(){
		// Shifts the coin animation down by gPTBuffer.ScreenOffset, keeping its x and y and
		// setting z to 0.
		Slot_Coin.gameObject.transform.localPosition = new Vector3(Slot_Coin.gameObject.transform.localPosition.x, Slot_Coin.gameObject.transform.localPosition.y - gPTBuffer.ScreenOffset, 0.0f);
	}
	
	/// <summary>
	/// If the popup is showing, starts its close animation and returns true; otherwise returns
	/// false and does nothing.
	/// </summary>
	public bool CheckShowPopup()
	{
		if (S_Blind.gameObject.activeSelf)
		{
			LightEnd();
			return true;
		}
		return false;
	}

	public void BgAniStart()
	{
		Edge.SetActive(true);
		b_Zoom = true;

		S_Blind.gameObject.SetActive(true);
		// Stretches the blind to the device height so it covers the whole screen behind the slot.
		S_Blind.height = gPTBuffer.DiviceResolutionHeight;

		GameSceneManager.Instance.ChangeSpineSkin(Slot_Title);
		Slot_Title.state.SetAnimation(0, "start", false);
		Slot_Title.gameObject.GetComponent<MeshRenderer>().sortingOrder = 87;
		// HandAniEnd waits for the title's event to start the hand step; it unsubscribes itself
		// there.
		Slot_Title.state.Event += HandAniEnd;

		Slot_Edge.state.SetAnimation(0, "start", false);
		Slot_Edge.gameObject.GetComponent<MeshRenderer>().sortingOrder = 85;
		Slot_Ani.state.SetAnimation(0, "start", false);
		Slot_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 86;

		Slot_Gear.state.SetAnimation(0, "normal", true);
		Slot_Gear.gameObject.GetComponent<MeshRenderer>().sortingOrder = 84;

	}

	public void SetSlotInfo(R_USE_MINISLOT rUM)
	{
		Close_Obj.SetActive(false);
		firstNumer	= rUM.firstNumer;
		secondNumer	= rUM.secondNumer;
		thirdNumer = rUM.thirdNumer;
		fourthNumer = rUM.fourthNumer;
		fifthNumer = rUM.fifthNumer;
		totalChip = rUM.totalChip;
		
		Slot_Title.state.SetAnimation( 0, "touch", true );
		Slot_Gear.state.SetAnimation( 0, "touch", true );
		Slot_Ani.state.SetAnimation( 0, "touch", true );

		// Gives each of the first Slot_Num.Length-1 digits its own loop count, drawn from 21 up to
		// but not including 21+(Length-1). With five digits that is 21–24, so the four counts are
		// a shuffle of 21, 22, 23 and 24.
		int[] tempAni = new int[Slot_Num.Length-1];
		for (int i = 0; i < Slot_Num.Length - 1; i++)
		{
			int ani_Loop  = UnityEngine.Random.RandomRange(21, 21+(Slot_Num.Length - 1));
			tempAni[i] = ani_Loop;

			for (int j = 0; j < i; j++ )
			{
				// On a repeat, i is stepped back, so the outer loop draws this index again until
				// it differs from every earlier entry.
				if (tempAni[i] == tempAni[j])
				{
					ani_Loop  = UnityEngine.Random.RandomRange(21, 21+(Slot_Num.Length - 1));
					tempAni[i] = ani_Loop;
					i--;
					break;
				}
			}
		}
		NumAniEndCnt = 0;
		Slot_Num[0].GetComponent<MiniSlotNum>().SetSlot(0, firstNumer, tempAni[0]);
		Slot_Num[1].GetComponent<MiniSlotNum>().SetSlot(1, secondNumer, tempAni[1]);
		Slot_Num[2].GetComponent<MiniSlotNum>().SetSlot(2, thirdNumer, tempAni[2]);
		Slot_Num[3].GetComponent<MiniSlotNum>().SetSlot(3, fourthNumer, tempAni[3]);
		// The fifth digit always gets 25 loops, one more than the largest shuffled count when
		// there are five digits, so it stops after the others.
		Slot_Num[4].GetComponent<MiniSlotNum>().SetSlot(4, fifthNumer, 25);

	}

	public long getTotalChip()
	{
		return totalChip;
	}

	/// <summary>
	/// true plays touch_on and enables the collider. false plays touch_off, disables the collider
	/// so it can't be tapped twice, and sends the spin request.
	/// </summary>
	public void MiniSlot_Touch(bool isbool)
	{
		if(isbool == true)
		{
			Slot_Edge.state.SetAnimation(0, "touch_on", false);
			Slot_Edge_Collider.enabled = true;
			Slot_Hand.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
		}else if(isbool == false)
		{
			Slot_Edge.state.SetAnimation(0, "touch_off", false);
			Slot_Edge_Collider.enabled = false;
			MainHomeSocketProcess.Instance.Req_MiniSlot();
		}
	}

	public void Num_Ani_End()
	{
		NumAniEndCnt++;
		// Zooming starts only after every digit has reported; each digit then calls Zoom_End.
		if (NumAniEndCnt >= Slot_Num.Length)
		{
			for (int i= 0; i<Slot_Num.Length; i++)
			{
				Slot_Num[i].GetComponent<MiniSlotNum>().StartZoom();
			}
		}
	}

	public void Zoom_End()
	{
		if (b_Zoom == true)
		{
			Slot_Gear.state.SetAnimation(0, "normal", true);
			Slot_Ani.state.SetAnimation(0, "winner" , true);

			Slot_Edge.state.SetAnimation(0, "winner", false);

			Slot_Coin.state.SetAnimation(0, "start", false);
			Slot_Coin.gameObject.GetComponent<MeshRenderer>().sortingOrder = 88;
			Slot_Coin.state.Event += HandAniEnd;

			b_Zoom = false;
		}
	}

	public void LightMoveStart()
	{
		// Moves the light to the chip object over 0.2 seconds. The money is credited and the close
		// button shown only when the x tween completes.
		LeanTween.moveY(Cookie_Light, ChipObj.transform.position.y , 0.2f).setEaseOutQuad();
		LeanTween.moveX(Cookie_Light, ChipObj.transform.position.x , 0.2f).setEaseOutCirc().setOnComplete(
			() =>
		{
			gPTBuffer.stMyInfo.nMONEY += totalChip;
			MainHomeInterface_New.Instance.UpdateMainHomeInterface();
			Close_Obj.SetActive(true);
		});
	}

	public void LightEnd()
	{
		// Switches the Edge animator from start to end and drops HandAniEnd from the title and
		// hand.
		Edge.gameObject.GetComponent<Animator>().SetBool("start", false);
		Edge.gameObject.GetComponent<Animator>().SetBool("end", true);

		Slot_Title.state.Event -= HandAniEnd;
		Slot_Hand.state.Event-= HandAniEnd;
	}

	public void Blind_Off()
	{
		S_Blind.gameObject.SetActive(false);
		MainHomeSocketProcess.Instance.Req_UserInfo();
	}

	public void EdgeEnd()
	{
		// A sorting order of -1 puts every Spine layer behind the rest; BgAniStart sets them back
		// to 84–88.
		Slot_Title.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
		Slot_Edge.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
		Slot_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
		Slot_Gear.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
		Slot_Hand.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;

		Slot_Edge_Collider.enabled = false;

		for(int i =0; i< Slot_Num.Length; i++)
		{
			Slot_Num[i].GetComponent<MiniSlotNum>().Init();
		}
		Edge.gameObject.GetComponent<Animator>().SetBool("end", false);
		Edge.SetActive(false);
	}

	/// <summary>
	/// Handles only events whose Int is 2. It checks the event name and that the matching
	/// skeleton's state string is "start", runs that step, then unsubscribes from that skeleton so
	/// the step runs once.
	/// </summary>
	public void HandAniEnd(Spine.AnimationState  state, int trackIndex, Spine.Event e)
	{
		if(e.Int == 2)
		{
			if(e.ToString() == "minislot_title")
			{
				if(Slot_Title.state.ToString() == "start")
				{
					Slot_Title.state.SetAnimation(0, "replay", true);
					Slot_Title.state.Event -= HandAniEnd;
					
					Slot_Count.SetBool("start", true);
					// The bet count label is always "1"; the remaining count comes from the
					// player's stored info.
					l_Bat_Count.text = "1";
					l_Left_Count.text = gPTBuffer.stMyInfo.nREMAIN_MINISLOT_CNT.ToString();
					
					Slot_Hand.state.SetAnimation(0, "start", false);
					Slot_Hand.gameObject.GetComponent<MeshRenderer>().sortingOrder = 87;
					Slot_Hand.state.Event += HandAniEnd;
				}
			}else if(e.ToString() == "minislot_edge")
			{
				if (Slot_Edge.state.ToString()  == "start")
				{
				}
				Slot_Edge.state.Event -= HandAniEnd;
			}else if(e.ToString() == "minislot_coin")
			{
				if(Slot_Coin.state.ToString() == "start")
				{
					Slot_Coin.state.Event -= HandAniEnd;
					Slot_Ani.state.SetAnimation(0, "end", false);
					Slot_Edge.state.SetAnimation(0, "end", false);


					Cookie_Light.SetActive(true);
				}
			}else if(e.ToString() == "minislot_hand")
			{
				if (Slot_Hand.state.ToString() == "start")
				{
					Slot_Hand.state.SetAnimation(0, "replay", true);
					Slot_Hand.state.Event -= HandAniEnd;

					// The player can tap the slot only after the hand animation finishes.
					Slot_Edge_Collider.enabled = true;
				}
			}
		}
	}

}
