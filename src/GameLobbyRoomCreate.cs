/*
 * Runs the room-creation popup. AnteSetting opens it, fills up to four ante buttons from
 * gPTBuffer.m_AnteList and picks a random default room name in the user's language. The BetSelect
 * handlers set the chosen index. OnRoomMake builds one of two room-create packets depending on the
 * game code, sends it and closes. m_BetChoiceIndex survives between openings and indexes
 * m_AnteList, so AnteSetting resets it when it falls out of range.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameLobbyRoomCreate : MonoBehaviour {
	public static GameLobbyRoomCreate Instance;

	public Animator				S_Create_Bg;
	public UISprite				S_Bliend;

	public GameObject[]			m_BetBtn;
	public GameObject[]			m_BetSelect;
	public UILabel[]			m_BetLabel;
	public UIInput				m_BetRoomName;
	public UIInput				m_BetRoomPasword;
	
	private int					m_BetChoiceIndex = 0;
	[HideInInspector]
	public List<long> 			m_BetListInt = new List<long>();
	
	private bool first = true;
	void Awake()
	{
		Instance = this;
	}
	


	public bool CheckShowPopup()
	{
		if(this.S_Create_Bg.gameObject.activeSelf)
		{
			OnClose();

			return true;
		}
		return false;
	}


	public void AnteSetting()
	{
		S_Bliend.gameObject.SetActive (true);
		if(first) 
		{
			// Sized once, to the screen height plus the offset on both sides; for example, height
			// 720 with offset 40 gives 800.
			S_Bliend.height = (int)gPTBuffer.ScreenResolutionHeight + gPTBuffer.ScreenOffset*2;
			first = false;
		}
		S_Create_Bg.gameObject.SetActive (true);
		S_Create_Bg.SetBool ("on", true);
		// A choice left over from a longer list falls back to 0; for example, index 3 with three
		// antes becomes 0.
		if (m_BetChoiceIndex >= gPTBuffer.m_AnteList.Count)
			m_BetChoiceIndex = 0;
		SetBtnSelect ();


		// Random.Range with int arguments excludes its maximum, so num runs from 1 to the table
		// count, matching keys "1" through "Count".
		int num = Random.Range (1, AssetBundleManager.Instance.json_roomname.Count + 1);
		
		// 다국어 
		if(gPTBuffer.stMyInfo.szLANG.Equals("En"))
		{
			m_BetRoomName.value = AssetBundleManager.Instance.json_roomname[num.ToString ()].Name_EN;
	
		}
		else if(gPTBuffer.stMyInfo.szLANG.Equals("Id"))
		{
			m_BetRoomName.value = AssetBundleManager.Instance.json_roomname[num.ToString ()].Name_ID;
		}
		else
		{
			m_BetRoomName.value = AssetBundleManager.Instance.json_roomname[num.ToString ()].Name_KR;
		}
		
		
		m_BetRoomPasword.value = string.Empty;
		m_BetListInt.Clear ();
		
		// The fourth button is hidden when there are three or fewer antes. The loop below labels
		// one button per ante, so m_BetLabel must have at least as many entries as m_AnteList.
		if (gPTBuffer.m_AnteList.Count <= 3) 
			m_BetBtn [3].gameObject.SetActive (false);
		else 
			m_BetBtn [3].gameObject.SetActive (true);

		for (int i=0,cnt=gPTBuffer.m_AnteList.Count; i<cnt; i++) 
		{
			long value = gPTBuffer.m_AnteList [i].nANTE;
			m_BetLabel [i].text = Function.GetMoney (value, false, false);

			m_BetListInt.Add (gPTBuffer.m_AnteList[i].nANTE);
		}
	}

	public void BetSelect1()
	{
		m_BetChoiceIndex = 0;
		SetBtnSelect ();
	}
	
	public void BetSelect2()
	{
		m_BetChoiceIndex = 1;
		SetBtnSelect ();
	}
	
	public void BetSelect3()
	{
		m_BetChoiceIndex = 2;
		SetBtnSelect ();
	}

	public void BetSelect4()
	{
		m_BetChoiceIndex = 3;
		SetBtnSelect ();
	}
	
	/// <summary>
	/// Activates only the marker at the chosen index and hides every other marker.
	/// </summary>
	void SetBtnSelect()
	{
		for (int i=0; i<m_BetSelect.Length; i++) 
		{
			if(m_BetChoiceIndex == i) 
				m_BetSelect[i].SetActive(true);
			else
				m_BetSelect[i].SetActive(false);
		}
	}
	
	public void OnClose()
	{
		MainHomePopupManager.Instance.SetBlindDepth (-1,-1);

		S_Bliend.gameObject.SetActive (false);
		S_Create_Bg.SetBool ("on", false);
	}

	/// <summary>
	/// An empty name shows an error and returns with the popup still open. Otherwise the chosen
	/// ante supplies both the table money and nRULE1.
	/// </summary>
	public void OnRoomMake()
	{

		if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
		{
			S_ROOMCREATE iRoomMake = new S_ROOMCREATE ();

			iRoomMake.nMAX = gPTBuffer.MAX_USER;

			if (m_BetRoomName.value.Length <= 0)
			{
				PANMsgBox.Instance.MessageBox (LTEXTMSG.get (LTEXTMSGIDX.ERR_INPUT_ALL));
				return;
			}
			string roomName = m_BetRoomName.value;
			
			iRoomMake.szNAME = roomName;

			iRoomMake.szPWD = m_BetRoomPasword.value;

			List<stANTE_INFO> anteList = MainHomeSocketProcess.Instance.GetAnte ();

			iRoomMake.nPANMONEY = gPTBuffer.m_AnteList [m_BetChoiceIndex].nANTE;
			iRoomMake.nRULE1 = gPTBuffer.m_AnteList [m_BetChoiceIndex].nINDEX;

			MainHomeSocketProcess.Instance.Req_MakeRoom(iRoomMake);
		}
		else
		{
			// Every game code other than BADUKI uses the CS packet type and Req_MakeRoomP.
			CS.S_ROOMCREATE iRoomMake = new CS.S_ROOMCREATE ();
			
			iRoomMake.nMAX = gPTBuffer.MAX_USER;
			
			if (m_BetRoomName.value.Length <= 0)
			{
				PANMsgBox.Instance.MessageBox (LTEXTMSG.get (LTEXTMSGIDX.ERR_INPUT_ALL));
				return;
			}
			string roomName = m_BetRoomName.value;
			
			iRoomMake.szNAME = roomName;
			
			iRoomMake.szPWD = m_BetRoomPasword.value;
			
			List<stANTE_INFO> anteList = MainHomeSocketProcess.Instance.GetAnte ();
			
			iRoomMake.nPANMONEY = gPTBuffer.m_AnteList [m_BetChoiceIndex].nANTE;
			iRoomMake.nRULE1 = gPTBuffer.m_AnteList [m_BetChoiceIndex].nINDEX;
			
			MainHomeSocketProcess.Instance.Req_MakeRoomP(iRoomMake);
		}
		

		MainHomePopupManager.Instance.SetBlindDepth (-1,-1);

		OnClose ();
	}
}
