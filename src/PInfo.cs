/*
 * Drives one player's seat at the table. SetPlayerInfo copies a session user record into the
 * public fields and labels and picks an avatar source, and Reset clears the seat again. Money is
 * kept in saveMoney and shown formatted. The win, win-light, level-up and emoticon Spine
 * animations each add a handler to their state's Event before or while playing. Each handler
 * removes itself, and hides or reorders its renderer, when the expected event with Int 2 arrives.
 * playerPos, set through SetPlayerPos, chooses between seat-0 and other-seat animation names.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class PInfo : MonoBehaviour 
{
	public UITexture		uAvtBtn;
	public GameObject 		sTimer;

	public UILabel			uID;
	public UILabel			ulGoldMoney;

	public UISprite			uExitMark;
	public UISprite			usGoldMark;
	public UISprite			usDisconnect;
	public UISprite			usMobile;

	public UISprite			m_usLevelBG;
	public UISprite			m_usLevelIcon;
	public UILabel			m_ulLevel;

    int playerPos;

	public string		UserId;
	public string		UserNick;
	public int			UserLevel;
	public long			UserMoney;
	public int			UserLike;
	public string		szFacebookID;
	public int 			nSEX;

	bool				checkUpdateAvatar = false;
	long				saveMoney;
	
    public SkeletonAnimation sk_Win;
    public SkeletonAnimation sk_WinLight;
	public SkeletonAnimation Spine_Emoticon;
	public GameObject		Obj_Emoticon;
	public SkeletonAnimation Spine_LevelUp;

	void Awake () {
	}
	
	void Start () {
	}
	
	
	public void EnableObject(bool onOff){
		gameObject.SetActive ( onOff );
	}
	
	/// <summary>
	/// The text fields are refreshed on every call, but the avatar is chosen only when uAvtBtn has
	/// no texture yet. That happens after Reset, which nulls it. The local player's ID goes to
	/// FBManager, with SetProfileImg as the callback name. A bot is loaded by nick. A player
	/// without a Facebook ID gets a default texture by nSEX, and anyone else is loaded by Facebook
	/// ID.
	/// </summary>
	public void SetPlayerInfo(stSESSIONUSERINFO info){
		sTimer.SetActive ( true );
		uAvtBtn.gameObject.SetActive(true);
		UserId = info.stUserInfo.szID;
		UserNick = info.stUserInfo.szNick;
		UserLevel = info.stUserInfo.nLV;
		UserMoney = info.stUserInfo.nMONEY;
		UserLike = info.stUserInfo.nLIKE_CNT;
		szFacebookID = info.stUserInfo.szFacebookID;
		nSEX = info.stUserInfo.nSEX;

		m_usLevelBG.enabled = true;
		m_usLevelIcon.enabled = true;
		m_ulLevel.enabled = true;

		uID.text = UserNick;
		SetPlayerInfoMoney(UserMoney);
		m_ulLevel.text = "Lv." + info.stUserInfo.nLV.ToString();

		// Only nOSType 1 or 2 shows the mobile icon. Any other value, such as 0 or 3, hides it.
		if (info.stUserInfo.nOSType == 1 || info.stUserInfo.nOSType == 2) {
			usMobile.enabled = true;
		} else {
			usMobile.enabled = false;
		}

		if (uAvtBtn.mainTexture != null) {
			return;
		}

		if (UserId == gPTBuffer.stMyInfo.szID)
		{
			FBManager.Instance.getProfileImg(gameObject , "SetProfileImg");
		}
		else if (info.stUserInfo.isBot == 1)
		{
			uAvtBtn.gameObject.GetComponent<LoadingProfileImage>().GetBotProfileImg(info.stUserInfo.szNick, true);
		}
		else
		{
			if(string.IsNullOrEmpty(szFacebookID))
			{
				// Only nSEX 1 gets the male default, and every other value gets the female one.
				if(nSEX == 1)
				{
					uAvtBtn.mainTexture = FBManager.Instance.D_Male;
				}
				else
				{
					uAvtBtn.mainTexture = FBManager.Instance.D_Female;
				}
			}
			else
			{
				uAvtBtn.gameObject.GetComponent<LoadingProfileImage>().GetProfileImg(szFacebookID, true);
			}
		}
	}

	/// <summary>
	/// Receives the texture for the local player, called through the method name passed in
	/// SetProfileImg's request.
	/// </summary>
	public void SetProfileImg(Texture profile)
	{
		uAvtBtn.mainTexture = profile;
	}
	
	/// <summary>
	/// The value kept in saveMoney is what GetPlayerInfoMoney later returns.
	/// </summary>
	public void SetPlayerInfoMoney(long money){

		saveMoney = money;
		ulGoldMoney.text = Function.GetMoney (money, false, false );
		usGoldMark.enabled = true;

		// Only the local player's seat keeps its amount as the stored money.
		if (UserId == gPTBuffer.stMyInfo.szID)
			gPTBuffer.stMyInfo.nMONEY = saveMoney;
	}
	
	/// <summary>
	/// A remaining amount of zero or less starts the all-in mark for aPlayer, and a positive amount
	/// does nothing.
	/// </summary>
	public void AllinCheck(int aPlayer ,long aMoney){
		if (aMoney <= 0) {
			BetMents.Instance.AllinMarkStart (aPlayer);
		}
	}

	public long GetPlayerInfoMoney(){
		return saveMoney;
	}
	
	/// <summary>
	/// Blanks the labels, hides the marks and nulls the avatar, so the next SetPlayerInfo chooses
	/// an avatar again. UserId and the other public fields keep their values.
	/// </summary>
	public void Reset(){
		uID.text = string.Empty;

		saveMoney = 0;
		ulGoldMoney.text = string.Empty; 
		
		sTimer.SetActive (false);
		usGoldMark.enabled = false;
		uExitMark.enabled = false;

		m_usLevelBG.enabled = false;
		m_usLevelIcon.enabled = false;
		m_ulLevel.enabled = false;

		uAvtBtn.mainTexture = null;

		if (uAvtBtn.gameObject.GetComponent<LoadingProfileImage>() != null) {
			uAvtBtn.gameObject.GetComponent<LoadingProfileImage>().Init();
		}
        // Detaches the emoticon handler and puts the emoticon back at sortingOrder -1, so an
        // unfinished emoticon stops reacting.
        Spine_Emoticon.state.Event -= EmoticonAni;
        Spine_Emoticon.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
    }

	public void EmoticonInit()
	{
		// Takes the first SkeletonAnimation found on Obj_Emoticon or below it, and throws if there
		// is none.
		SkeletonAnimation[] tempArray = Obj_Emoticon.GetComponentsInChildren<SkeletonAnimation>();
		
		Spine_Emoticon = tempArray[0];
		Spine_Emoticon.state.Event -= EmoticonAni;

		Spine_Emoticon.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
	}

	public bool isReservationExit(){
		return uExitMark.enabled;
	}
	
	public void ReservationExit(bool onOff){
		uExitMark.enabled = onOff;
	}
	
	public void SetHostMark(bool onOff){
	}
	
	public void SetPlayerPos(int pos){
		playerPos = pos;
	}
	
	/// <summary>
	/// Closes the emoticon and chat panels before opening the profile popup, then sends the profile
	/// request for this seat's UserId.
	/// </summary>
	public void ShowProfile()
	{
		P_Emoticon.Instance.OnClose ();
		Panel_Chat.Instance.OnClose ();
		
		B_ProfileManager.Instance.ShowPopup (true);
		ReqProfile (UserId);
	}

	public void ReqProfile(string UserId)
	{
		S_GETPROFILE re = new S_GETPROFILE ();
		re.id = UserId;
		re.send ();
	}

	// Player the animation of the winning king.
	public void ShowWinAnimation()
	{
        // Sorting order 1 puts the win animation above the hidden level of -100 that its end event
        // sets.
        GameSceneManager.Instance.ChangeSpineSkin(sk_Win);
        sk_Win.gameObject.GetComponent<MeshRenderer>().sortingOrder = 1;

		sk_Win.state.Event += SpineWinEndEvent;

		// Seat 0 plays winner_my, seat 1 or 2 plays winner_player_12, and any other value, such as
		// 3 or 4, plays winner_player_34.
		if (playerPos == 0) {
			sk_Win.state.SetAnimation(0, "winner_my", false);
		} else if (playerPos == 1 || playerPos == 2) {
			sk_Win.state.SetAnimation(0, "winner_player_12", false);
		} else {
			sk_Win.state.SetAnimation(0, "winner_player_34", false);
		}
	}

    // Spine animation is finished call function
    public void SpineWinEndEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.ToString().Equals("time"))
        {   // Hiden winner Image
            if (e.Int == 2)
            {
                sk_Win.gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
                sk_Win.state.Event -= SpineWinEndEvent;
            }

            // Player Winner Light Animaition
            if (e.Int == 3)
            {
                sk_WinLight.gameObject.GetComponent<MeshRenderer>().sortingOrder = 2;

                sk_WinLight.state.Event += SpineWinLightEndEvent;

                if (playerPos == 0) {
                    sk_WinLight.state.SetAnimation(0, "winner_light_my", false);
                } else {
                    sk_WinLight.state.SetAnimation(0, "winner_light_player", false);
                }
            }
        }
    }

    // Spine Winner Light Animation is finished call function
    public void SpineWinLightEndEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.ToString().Equals("time"))
        {   // Hiden winner light Image
            if (e.Int == 2)
            {
                sk_WinLight.gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
                sk_WinLight.state.Event -= SpineWinLightEndEvent;
            }
        }
    }

	/// <summary>
	/// The player argument, not playerPos, picks the animation name. The level label shows
	/// afterLevel at once rather than after the animation.
	/// </summary>
	public void PlayLevelUp(int player, stLevelup levelUp) {
		string AnimationName = string.Empty;

		if (player == 0) {
			AnimationName = "levelup_my";
		} else {
			AnimationName = "levelup_player";
		}

		m_ulLevel.text = "Lv." + levelUp.afterLevel.ToString();

		Spine_LevelUp.gameObject.SetActive(true);
		SOUND.Instance.play(SOUNDIDX.LvUP, false);
		Spine_LevelUp.state.SetAnimation(0, AnimationName, false);
		// The handler is added after SetAnimation. Once the "time" event arrives with Int 2, it
		// removes itself and deactivates the object.
		Spine_LevelUp.state.Event += LevelUpAniEnd;
	}

	public void LevelUpAniEnd(Spine.AnimationState state, int trackIndex, Spine.Event e) {
		if (e.ToString() == "time" && e.Int == 2) {
			Spine_LevelUp.state.Event -= LevelUpAniEnd;
			Spine_LevelUp.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The animation name is the index followed by "_my", so idx 3 plays "3_my". Order 30 draws it
	/// above the seat.
	/// </summary>
	public void PlayEmoticon(int idx)
	{
		Spine_Emoticon.state.Event += EmoticonAni;
		Spine_Emoticon.gameObject.GetComponent<MeshRenderer>().sortingOrder = 30;
		Spine_Emoticon.state.SetAnimation(0, idx + "_my", false);
	}
	
	public void EmoticonAni(Spine.AnimationState state, int trackIndex, Spine.Event e)
	{
		// Only an event named emoticon_1 with Int 2 ends the emoticon. It then restores order -1
		// and calls UnlockEmoticon, and all other events are ignored.
		if (e.ToString() == "emoticon_1" && e.Int == 2)
		{
			Spine_Emoticon.state.Event -= EmoticonAni;
			Spine_Emoticon.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
			
			P_Emoticon.Instance.UnlockEmoticon();
		}
	}
}
