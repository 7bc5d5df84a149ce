/*
 * Shows one room row. UpdateUI stores the room, fills in the number, name, ante, player count and
 * lock icon, and sets up an avatar for each seated player. OnRoomJoin, which MainHomeChannel wires
 * to the row's button, stores the room number in gPTBuffer. It then either opens a password prompt
 * or requests entry, depending on the open flag saved at update time.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainHomeChannelItem : MonoBehaviour {
    
    /// <summary>
    /// Each row's Awake overwrites this, so it refers to the last row to wake.
    /// </summary>
    public static MainHomeChannelItem Instance;
    
    public GameObject m_Lock;
    public UILabel m_Num;
    public UILabel m_Title;
    public UILabel m_Bet;
    public UILabel m_PlayerCount;
    
    [HideInInspector]
    public stGAMEROOMINFO m_RoomInfo;

    /// <summary>
    /// Copy of nOPEN from the last UpdateUI; 0 shows the lock and makes OnRoomJoin ask for a
    /// password.
    /// </summary>
    public int RoomOPEN;
    
    public List<UITexture> m_PlayerIcon = new List<UITexture>();
    
    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        
    }    
    
    private void Update()
    {
        
    }
    
    
    // 방 정보 업데이트
    public void UpdateUI(stGAMEROOMINFO aGameRoomInfo)
    {
	    m_RoomInfo = aGameRoomInfo;
        // Room numbers are shown one-based, so nNO 0 displays as 1.
        m_Num.text = (aGameRoomInfo.nNO + 1).ToString(); 
        m_Title.text = aGameRoomInfo.szNAME;

        m_Bet.text = Function.GetMoney(aGameRoomInfo.nPANMONEY, false, false);
        
	    RoomOPEN = aGameRoomInfo.nOPEN;    
	    // The capacity in the label is 5 for BADUKI and 4 for every other game code.
	    if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
	    {
		    m_PlayerCount.text = aGameRoomInfo.nCURCNT + " /5" ;
	    }        
        else
	    {
		    m_PlayerCount.text = aGameRoomInfo.nCURCNT + " /4" ;
		}
        SetRoomState(aGameRoomInfo.nOPEN);
		SetUserProfile(aGameRoomInfo.roomUserList);
    }

    private void SetUserProfile(SerializableList<stRoomUserInfo> roomUserList)
    {
        // Surplus icons are hidden first, then one icon is shown for each user, so m_PlayerIcon
        // needs at least roomUserList.Count entries.
        SetUserInfoRoomList(roomUserList.Count);
        for (int i = 0; i < roomUserList.Count; i++)
        {
			m_PlayerIcon[i].gameObject.SetActive(true);
            string FBId = roomUserList[i].facebookID.Trim();

			// Bots get the default texture and a name-based load. Users whose ID has one character
			// or fewer get a default by sex, with 1 giving D_Male. Everyone else shows the default
			// texture while their image loads by ID.
			if(roomUserList[i].isBot == 1)
			{
				m_PlayerIcon[i].mainTexture = GameSceneManager.Instance.T_DefaultImg;
				if(m_PlayerIcon[i].gameObject.activeSelf)
                                {
                                        m_PlayerIcon[i].gameObject.GetComponent<LoadingProfileImage>().GetBotProfileImg(roomUserList[i].nickName, false);
                                }
			}
            else if (string.IsNullOrEmpty(FBId) || FBId.Length <= 1)
            {
                if (roomUserList[i].sex == 1)
                    m_PlayerIcon[i].mainTexture = FBManager.Instance.D_Male;
                else
                    m_PlayerIcon[i].mainTexture = FBManager.Instance.D_Female;

            }
            else
            {
                m_PlayerIcon[i].mainTexture = GameSceneManager.Instance.T_DefaultImg;
                if (m_PlayerIcon[i].gameObject.activeSelf)
                {
                    m_PlayerIcon[i].gameObject.GetComponent<LoadingProfileImage>().GetProfileImg(FBId, false);
                }
            }
            
        }
    }
    
    // 인원수에 따라서 3, 2, 1번째 오른쪽 보여줌
    public void SetUserInfoRoomList(int aUserCount)
    {
        // Only hides icons: counts 1 to 3 turn off the icons from index count up to 3, while 4 or
        // any other count, including 0, leaves every icon as it was.
        if(aUserCount == 4)
        {

        }
        else if(aUserCount == 3)
        {
            m_PlayerIcon[3].gameObject.SetActive(false);
        }
        else if(aUserCount == 2)
        {
            m_PlayerIcon[2].gameObject.SetActive(false);
            m_PlayerIcon[3].gameObject.SetActive(false);
        }
        else if(aUserCount == 1)
        {
            m_PlayerIcon[1].gameObject.SetActive(false);
            m_PlayerIcon[2].gameObject.SetActive(false);
	        m_PlayerIcon[3].gameObject.SetActive(false);
        }
	}
    
    // 비밀번호 설정여부
    public void SetRoomState(int aRoomState)
    {
        if(aRoomState == 0) // 비밀번호 설정시
        {
            m_Lock.gameObject.SetActive(true);
        }
        else
        {
            m_Lock.gameObject.SetActive(false);
        }
    }

    public void OnRoomJoin()
    {
        // The room number is stored before the branch so both the password path and direct entry
        // see it.
        gPTBuffer.Channel_RoomNo = m_RoomInfo.nNO;                        
        
        if(RoomOPEN == 0)
        {
            MainHomePopupManager.Instance.ShowPassward();
        }
        else
        {
            MainHomeSocketProcess.Instance.Req_IntoSession();          
        }
    }

}
