/*
 * Shows the special-hand popup. Each live, active player with nSpecialMoney above 0 fills slot 0
 * with picture, nickname, result, cards, a digit-by-digit chip animation of the jackpot and a
 * title animation. The other live, active players fill slots 1 onward with their special money and
 * a bankrupt mark. Timing events from Jackpot_spine drive JackpotAniEnd through the start and loop
 * stages, and ChipAniEnd counts finished digits to reveal commas. Init hides everything at sorting
 * order -1; Special_Popup_Open raises the orders to 53–55.
 */
using UnityEngine;
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Spine.Unity;

public class C_Special_Popup : MonoBehaviour 
{
	public static C_Special_Popup Instance;

	public GameObject				Special_Popup_Edge;
	public UISprite					S_Blind;

	private Int64					jackpotMoney;
	public SkeletonAnimation		Title_spine;
	public SkeletonAnimation 		Jackpot_spine;
	/// <summary>
	/// Counts timing events in the current loop animation; b_FirstLoop allows the single switch
	/// from loop1 to loop2.
	/// </summary>
	private int 					jackpotLoopCnt = 0;

	private bool 					b_FirstLoop = true;
	public UIPanel 					Chip;
	public Animator[]				Special_Chip_Ani;
	public UISprite[]				m_CommaArray;

	public GameObject 				Special_Card;
	public GameObject[]				Special_User;
	public UITexture[]				User_Profile;
	public UILabel[] 				Special_ID;
	public UILabel[] 				Special_Money;
	public GameObject[]				Bankrupt;

	public GameObject[] 			Special_Card_Obj;
	/// <summary>
	/// Counts ChipAniEnd calls with true since the last open and drives the comma reveal.
	/// </summary>
	private int						chipEndCnt = 0;

	void Awake()
	{
		Instance = this;
	}
	void Start () 
	{

	}

	public void Init()
	{
		this.Title_spine.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
		this.Jackpot_spine.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
		this.Chip.sortingOrder = -1;

		this.jackpotLoopCnt = 0;
		this.b_FirstLoop = true;
		this.Special_Card.SetActive( false );
		for( int i=0; i<Special_User.Length; i++ )
		{
			this.Special_User[i].SetActive( false );
		}

		for( int i=0; i<this.Bankrupt.Length; i++ )
		{
			this.Bankrupt[i].SetActive( false );
		}

		this.Special_Popup_Edge.SetActive( false );
	}


	public void Special_Popup_Open()
	{	
		SOUND.Instance.play(SOUNDIDX.InstantWin_Human, SOUNDIDX.InstantWin, false);

		if( !this.Special_Popup_Edge.activeSelf )
		{
			this.Special_Popup_Edge.SetActive( true );
			this.S_Blind.height = gPTBuffer.DiviceResolutionHeight;
		}

		this.Special_Card.SetActive(false);
		// Clears slots up to the seat count, so Special_User needs at least as many entries as
		// Obj_Player.
		for( int i=0; i<C_GameMain.Instance.Obj_Player.Length; i++ )
		{
			this.Special_User[i].SetActive( false );
		}

		for( int i=0; i<this.Bankrupt.Length; i++ )
		{
			this.Bankrupt[i].SetActive( false );
		}

		this.Jackpot_spine.gameObject.GetComponent<MeshRenderer>().sortingOrder = 54;
		this.Chip.sortingOrder = 55;
		Jackpot_spine.state.SetAnimation(0, "instant_jackpot_start", false);
		// The handler is removed before it is added, so repeated opens keep a single JackpotAniEnd call.
		Jackpot_spine.state.Event -= JackpotAniEnd;
		Jackpot_spine.state.Event += JackpotAniEnd;

		// Non-jackpot players take slots from 1 in seat order; slot 0 is kept for the jackpot
		// player.
		int cnt = 1;
		C_Player c_Player = null;
		for( int i=0; i<C_GameMain.Instance.Obj_Player.Length; i++ )
		{
			c_Player = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>();
			Int64 money = c_Player.nRESULT;
			if( c_Player.nLIVE == 0 || !c_Player.isAvtive )				continue;

			// 현유저가 가장많이 버는 UserSlot[0] 일경우 Jackpot입니다.
			if( c_Player.nSpecialMoney > 0 )
			{
				// If several players have special money above 0, each overwrites slot 0, and the
				// last in seat order stays shown.
				if( !this.Special_User[0].activeSelf )
				{
					this.Special_User[0].SetActive( true );
				}

				this.User_Profile[0].mainTexture = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().T_ProfileImg.mainTexture;
				this.Special_ID[0].text = c_Player.UserNick;
				this.Special_Money[0].text = Function.GetMoney( money, true,false );

				this.Special_Card.SetActive(true);
				for( int k=0; k<Special_Card_Obj.Length; k++ )
				{
					// The card kind minus one is passed as the suit index into CARD_SEQUENCE, one
					// card per Special_Card_Obj entry.
					SpecialCardSet( Special_Card_Obj[k], (int)c_Player.userJokbo.vtCard[k].nCARDKIND - 1, c_Player.userJokbo.vtCard[k].nCARDNUM);
				}

				// Reset so the comma reveal starts over for this jackpot.
				chipEndCnt = 0;
				for( int j=0; j<this.Special_Chip_Ani.Length; j++ )
				{
					if( !this.Special_Chip_Ani[j].gameObject.activeSelf )
					{
						this.Special_Chip_Ani[j].gameObject.SetActive( true );
						this.Special_Chip_Ani[j].gameObject.GetComponent<ChipAniEvent>().ChipInitialize();
					}
				}
				this.jackpotMoney = c_Player.nGainJackPotMoney;

				for( int u=0, end=m_CommaArray.Length; u < end; u++ )
				{
					this.m_CommaArray[u].enabled = false;
				}

				// The jackpot's digits, most significant first; Set_Chip_Animation lays them onto
				// the animators in reverse.
				char[] chip = jackpotMoney.ToString().ToCharArray();

				// 칩 애니메이션 
				this.Set_Chip_Animation( chip, Special_Chip_Ani );

				this.Title_spine.gameObject.GetComponent<MeshRenderer>().sortingOrder = 53;
				// Codes 1–5 each start a title animation; any other code leaves the title as it
				// was.
				switch (c_Player.userJokbo.nSpecialJokbo) 
				{
				case 5:
					Title_spine.state.SetAnimation(0, "gold_dragon_pop", false);
					break;
				case 4:
					Title_spine.state.SetAnimation(0, "dragon_pop", false);
					break;
				case 3:
					Title_spine.state.SetAnimation(0, "six_pairs_pop", false);
					break;
				case 2:
					Title_spine.state.SetAnimation(0, "three_straight_pop", false);
					break;
				case 1:
					Title_spine.state.SetAnimation(0, "three_flush_pop", false);
					break;
				}
			}
			else
			{
				if( !this.Special_User[cnt].activeSelf )
				{
					this.Special_User[cnt].SetActive( true );
				}
				this.User_Profile[cnt].mainTexture = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().T_ProfileImg.mainTexture;
				this.Special_ID[cnt].text = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().UserNick;

				Int64 specialMoney = c_Player.nSpecialMoney;
				this.Special_Money[cnt].text = Function.GetMoney( specialMoney, true,false );

				money = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().nAfterMoney;
				if( money <= 0 )
				{
					// Bankrupt entries line up with slots 1 onward, hence cnt - 1; one is shown
					// when nAfterMoney is 0 or less.
					this.Bankrupt[cnt-1].SetActive( true );
				}

				cnt++;
			}
		}
	}

	public void SpecialCardSet( GameObject obj, int type, int num )
	{
		UISprite 	text 		= obj.transform.FindChild ("S_Text").GetComponent<UISprite> ();
		UISprite 	smollsimbol = obj.transform.FindChild ("S_SmollSimbol").GetComponent<UISprite> ();
		UISprite 	bigsimbol 	= obj.transform.FindChild ("S_BigSimbol").GetComponent<UISprite> ();

		// Kinds 1 and 3 use black sprites and the rest red; e.g. kind 1 with 12 gives the text
		// ig_card_t_b_12 and the big symbol ig_card_b_b_q.
		if (type == 1 || type == 3)
			text.spriteName = "ig_card_t_b_" + num;
		else
			text.spriteName = "ig_card_t_r_" + num;

		smollsimbol.spriteName = "ig_card_s_" + C_Const.CARD_SEQUENCE [type];

		// Up to 10 the big symbol is the suit; 11, 12 and 13 use the j, q and k faces, and higher
		// numbers leave it unchanged.
		if (num <= 10)
			bigsimbol.spriteName = "ig_card_b_" + C_Const.CARD_SEQUENCE [type];
		else 
		{
			string name = string.Empty;

			// 검은색
			if (type == 1 || type == 3)
				name = "ig_card_b_b_";
			// 빨강색
			else
				name = "ig_card_b_r_";

			if (num == 11)
				bigsimbol.spriteName = name + "j";
			else if (num == 12)
				bigsimbol.spriteName = name + "q";
			else if (num == 13)
				bigsimbol.spriteName = name + "k";
		}
	}

	public void Set_Chip_Animation ( char[] chip, Animator[] ani )
	{
		bool chipCheck = true;
		int aniNum = 0;

		// chip 문자열의 가장 작은 단위부터 배치하기 위해서 index-1을 변수로 사용한다.
		int index = chip.Length-1;
		// Animator i shows the i-th digit from the right: for 12345, ani[0] gets '5' and ani[4]
		// gets '1', and any further animators get '0' with chipCheck false. aniNum is i + 30 while
		// digits remain and then keeps its last value.
		for( int i=0; i<ani.Length; i++ )
		{
			// UI가 스트링 길이보다 클 경우 0으로 채운다.
			if( i > chip.Length - 1 )
			{
				chipCheck = false;
			}
			else 
			{
				// 스트링 값이 존재하므로 순차적으로 명령값을 내림
				aniNum = i+30;
			}

			if( index < 0 )
			{
				ani[i].GetComponent<ChipAniEvent>().SetChipNum( this.gameObject, '0', aniNum, chipCheck );
			}
			else
			{
				ani[i].GetComponent<ChipAniEvent>().SetChipNum( this.gameObject, chip[ index ], aniNum, chipCheck );
			}

			index--;
		}
	}

	public void ChipAniEnd( bool bActive )
	{
		if( bActive )
		{
			chipEndCnt++;
			// Commas appear as the count passes 3, 6 and 9, so 5 finished digits show only the
			// first comma and 10 show all three.
			if( chipEndCnt > 3 )
			{
				m_CommaArray[0].enabled = true;
			}
			if( chipEndCnt > 6 )
			{
				m_CommaArray[1].enabled = true;
			}
			if( chipEndCnt > 9 )
			{
				m_CommaArray[2].enabled = true;
			}
		}
	}
		
	public void JackpotAniEnd (Spine.AnimationState state, int trackIndex, Spine.Event e) 
	{
		// Reacts only to the event named time with value 2; the current animation, read from the
		// state's string form, picks the next step.
		if (e.ToString() == "time" && e.Int == 2) 
		{
			if (Jackpot_spine.state.ToString () == "instant_jackpot_start") 
			{
				jackpotLoopCnt = 0;
				b_FirstLoop = true;

				Jackpot_spine.state.SetAnimation(0, "instant_jackpot_loop1", true);
			}
			else if (Jackpot_spine.state.ToString () == "instant_jackpot_loop1") 
			{
				// loop1 keeps playing; on its first run the fourth event switches to loop2, and
				// b_FirstLoop then stays false so loop1 does not switch again until the next
				// start.
				jackpotLoopCnt++;

				if (b_FirstLoop) 
				{
					if (jackpotLoopCnt > 3) 
					{
						jackpotLoopCnt = 0;

						Jackpot_spine.state.SetAnimation(0, "instant_jackpot_loop2", true);
						b_FirstLoop = false;
					}
				}
			}
			else if(Jackpot_spine.state.ToString () == "instant_jackpot_loop2" ) 
			{
				jackpotLoopCnt++;

				// loop2 hands back to a non-looping loop1 on its second event.
				if( jackpotLoopCnt > 1 )
				{
					jackpotLoopCnt = 0;
					Jackpot_spine.state.SetAnimation(0, "instant_jackpot_loop1", false);
				}
			}
		}
	}
}
