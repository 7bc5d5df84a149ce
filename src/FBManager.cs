/*
 * Handles Facebook sign-in and the data that comes with it. On Android and iOS it starts the SDK
 * in Awake, logs in with read permissions and asks the Graph API for the player's profile and
 * friend lists. Other devices, except Windows Phone, open a browser authorize page and poll a
 * server until it returns the login info. Both paths end in the same step: it either sends an
 * account-link request or stores the Facebook id and token in gPTBuffer as login credentials and
 * starts the game login. The player's picture is downloaded into T_myProfileImg, and callers that
 * ask before it arrives are queued and answered by SendMessage. LogOut clears the cached state
 * held here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Facebook.MiniJSON;
using Newtonsoft.Json;
using Facebook.Unity;

/// <summary>
/// Pairs a target object with the method name to call on it through SendMessage once the profile
/// texture is ready.
/// </summary>
[System.Serializable]
public class ReturnProfileImg
{
    public GameObject obj;
    public string strMethod;

}

public class FBManager : MonoBehaviour 
{

    /// <summary>
    /// Client id placed in the browser authorize URL built by WinLogin.
    /// </summary>
    private static readonly string _facebookAppId = "YOUR_FACEBOOK_APP_ID";
    /// <summary>
    /// Redirect target passed to the authorize page; WinLogin appends the player's language as a
    /// lang query parameter.
    /// </summary>
    private static readonly string _redirectEndpoint = "http://util.game-server.example/fb_reg_account.php";
    /// <summary>
    /// Polled by CheckForToken with the random state value; an empty response means the login has
    /// not finished yet.
    /// </summary>
    private static readonly string _getAccessTokenEndpoint = "http://util.game-server.example/fb_check_account.php";
    /// <summary>
    /// Poll delay in milliseconds; CheckForToken divides it by 1000 in integer arithmetic, so 1000
    /// gives a 1 second wait.
    /// </summary>
    private static readonly short _checkInterval = 1000;

    public class FaceBookLoginError
    {
        public int HttpStatus;
        public string errorCode;
        public System.ValueType errorType;
        public string errorMessage;
    }

    /// <summary>
    /// Set in Awake to the FBManager that woke last; other managers reach this component through
    /// it.
    /// </summary>
    public static FBManager Instance;

    /// <summary>
    /// Friends from /me/friends, replaced as a whole by FriendListCallBack and emptied by LogOut.
    /// </summary>
    private List<FaceBookFriend> registe_facebook_friends = new List<FaceBookFriend>();
    /// <summary>
    /// Friends from /me/invitable_friends; cleared when user info is requested and narrowed by
    /// SetInvitableFacebookFriends after an invite.
    /// </summary>
    public List<FaceBookFriend> invitable_facebook_friends = new List<FaceBookFriend>();

    /// <summary>
    /// Filled in stages: AuthCallback sets only the token, FaceBookCallBack adds id, name, gender
    /// and email, and WinLogin replaces it whole; null after LogOut.
    /// </summary>
    public FaceBookLoginInfo facebookInfo;
    public List<string> inviteFacebookIDList = new List<string>();
    /// <summary>
    /// Null until LoadingProfileImg finishes; getProfileImg uses the null to decide whether to
    /// queue a request.
    /// </summary>
    public Texture T_myProfileImg;
    public Texture D_Male;
    public Texture D_Female;

    /// <summary>
    /// Callers waiting for the profile texture, drained and cleared by LoadingProfileImg.
    /// </summary>
    List<ReturnProfileImg> r_profileImg = new List<ReturnProfileImg>();
    /// <summary>
    /// Picture URL of the friend being invited, held until InviteFriendCallBack passes it to
    /// FriendsManager.
    /// </summary>
    public string strCallBackPictureUrl = string.Empty;

    /// <summary>
    /// Id of the friend last invited; empty means SetInvitableFacebookFriends has nothing to
    /// remove.
    /// </summary>
    string inviteID = string.Empty;

    void Awake()
    {
        Instance = this;
        // The SDK is only touched on Android and iOS; other devices log in through the browser
        // flow in WinLogin.
        if (gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_Android ||
            gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_IOS)
        {
            // Init finishes asynchronously; InitCallback sends the activation event afterwards,
            // and OnHideUnity pauses the game while an SDK view covers it.
            if (!FB.IsInitialized)
            {
                // Initialize the Facebook SDK
                FB.Init(InitCallback, OnHideUnity);
            }
            else
            {
                // Already initialized, signal an app activation App Event
                FB.ActivateApp();
            }
        }
    }
    
    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
        }
        else
        {
            
        }
    }
    
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }
    
    public void FaceBookLogin()
    {
		// The loading screen stays up until a callback closes it: FaceBookCallBack, the
		// CheckForToken success or timeout, or a failed AuthCallback.
		LoadingManager.Instance.ShowLoding (SCENE_LEVEL.MAINHOME, 0.8f);
        if (gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_Android ||
            gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_IOS)
        {
            // public_profile and email cover the /me query made in AuthCallback, and user_friends
            // covers the friend list read by getFaceBookUserInfo.
            var perms = new List<string>()
            {
                "public_profile",
                "email",
                "user_friends",
            };
            FB.LogInWithReadPermissions(perms, AuthCallback);
        }
        else if (gPTBuffer.deviceType != (int)DEVICE_TYPE.kDeviceType_WindowPhone)
        {
            WinLogin();
        }
    }
    
    private void AuthCallback(ILoginResult result)
    {
        // Success needs all three: a logged-in SDK state, no error and no cancel.
        if (FB.IsLoggedIn && result.Error == null && !result.Cancelled ) //로그인 할 경우
        {
            AccessToken access = AccessToken.CurrentAccessToken;
            // Only the token is known at this point; the rest of facebookInfo is filled in when
            // the /me reply arrives.
            facebookInfo = new FaceBookLoginInfo();
            facebookInfo.access_token = access.TokenString;

			// The profile request and the friend and picture requests go out together; only the
			// /me reply drives the game login.
			FB.API ("/me?fields=id,name,gender,email", HttpMethod.GET, FaceBookCallBack);
			getFaceBookUserInfo ();
        }
        else
        {
            // A cancel just resets state and hides the loading screen; any other failure resets
            // and calls FaceBookLogin again, which shows the loading screen and reopens the SDK
            // login.
            if (result.Cancelled)
            {
                LogOut();
                LoadingManager.Instance.CloseLoding();
            }
            else
            {
                LogOut();
                LoadingManager.Instance.CloseLoding();
                FaceBookLogin();
            }
        }
        
    }
	public void getFaceBookUserInfo(){
		
		
		// Emptied first so an old list is not shown while the request is in flight;
		// InvitableFriendListCallBack refills it.
		Instance.invitable_facebook_friends.Clear();
		if (gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_Android ||
			gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_WindowPhone ||
			gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_IOS )
		{
			FB.API ("/me/friends?fields=id,name,picture", HttpMethod.GET, FriendListCallBack);
			// limit=5000 and offset=0 ask for up to 5000 invitable friends in a single page.
			FB.API ("/me/invitable_friends?fields=id,name,picture&limit=5000&offset=0", HttpMethod.GET, InvitableFriendListCallBack);
		}
		// Each run downloads the picture again, overwrites T_myProfileImg and answers the queued
		// callers.
		StartCoroutine ("LoadingProfileImg");
	}

    private void FaceBookCallBack(IGraphResult result)
    {

        // Closed before validation so the loading screen is hidden on failure as well as success.
        LoadingManager.Instance.CloseLoding ();
        IDictionary<string, object> data = result.ResultDictionary;
        // An error, a missing dictionary, or a missing id or name logs out and returns, so no
        // login request is sent.
        if (!string.IsNullOrEmpty(result.Error) || data == null || !data.ContainsKey("id") || !data.ContainsKey("name"))
        {
            LogOut();
            return;
        }
        // Convert.ToInt64 accepts the id whether the JSON gave a number or a numeric string.
        facebookInfo.id =  System.Convert.ToInt64 (data["id"]);
        facebookInfo.name = data["name"].ToString();
        
        object objGender;
        // Anything other than exactly "male", including a missing or null gender, is stored as 2.
        string szGender = (data.TryGetValue("gender", out objGender) && objGender != null) ? objGender.ToString() : string.Empty;
        if (szGender.Equals("male"))
        {
            facebookInfo.gender = 1;
        }
        else
        {
            facebookInfo.gender = 2;
        }

        string szEmail = string.Empty;
        // A missing email key throws KeyNotFoundException, which is caught and stored as an empty
        // email.
        try
        {
            szEmail = data["email"].ToString();
            facebookInfo.email = szEmail;
        }
        catch (System.Collections.Generic.KeyNotFoundException)
        {
            facebookInfo.email = string.Empty;
        }
           
        // With the account flag set, the id and token are sent as an account-link request;
        // otherwise they become the login id and password, the login kind is saved through Config,
        // the picture is fetched and the game login is sent.
        if (gPTBuffer.bIsFaceBookAccount)
        {
            MainHomeSocketProcess.Instance._req_FaceBookAccount(facebookInfo.id.ToString(), facebookInfo.access_token);
        }
        else
        {
            gPTBuffer.bIsFaceBookLogin = true;

            gPTBuffer.szLoginID = facebookInfo.id.ToString();
            gPTBuffer.szLoginPW = facebookInfo.access_token;
            gPTBuffer.IsLoginKind = (int)LOGIN_KIND.FACEBOOK;
            Config.setInt(CONFIGIDX.LOGIN_KIND, gPTBuffer.IsLoginKind);

            StartCoroutine("LoadingProfileImg");
            LoginSocketProcess.Instance.Req_Login();
        }
    }

    private void FriendListCallBack(IResult result)
    {
        // On error the previous list is kept unchanged.
        if (result.Error != null)
        {
            return;

        }
        else
        {
            registe_facebook_friends = FriendListParsing(result.RawResult); 
        }
        

    }
    private void InvitableFriendListCallBack(IResult result)
    {
        
        if (result.Error != null)
        {
            return;
            
        }
        else
        {
            invitable_facebook_friends = FriendListParsing(result.RawResult); 
        }
        
        
    }
    public void SetInvitableFacebookFriends()
    {
        // Runs after an invite: removes the invited friend from the invitable list, clears the
        // pending id so a second call does nothing, then notifies FriendsManager.
        if (inviteID != string.Empty)
        {
            // Scans backward and breaks on the first match, so at most one entry is removed.
            for (int i = invitable_facebook_friends.Count - 1; i >= 0; --i)
            {
                if (inviteID == invitable_facebook_friends [i].Id)
                {
                    invitable_facebook_friends.Remove (invitable_facebook_friends [i]);
                    break;
                    
                }
                
            }
            inviteID = string.Empty;

            FriendsManager.Instance.InviteCallbackProcess();
        }
    }

    /// <summary>
    /// Expects the shape {data:[{id,name,picture:{data:{url}}}], paging:{...}}; a friend missing
    /// id, name or picture throws, and a reply without data returns an empty list.
    /// </summary>
    public List<FaceBookFriend> FriendListParsing(string text)
    {
        var friendDic = (Dictionary<string, object>)Json.Deserialize(text);

        var friends = new List<FaceBookFriend>();

        
        List<object> friendList;
        if (Facebook.Unity.Utilities.TryGetValue(friendDic, "data", out friendList))
        {
            for (var i = 0; i < friendList.Count; ++i)
            {
                var friend = (Dictionary<string, object>)friendList[i];
                var parsedFriend = new FaceBookFriend();
                parsedFriend.Id = (string)friend["id"];
                parsedFriend.Name = (string)friend["name"];
                parsedFriend.pictureUrl = (string)((Dictionary<string, object>)((Dictionary<string, object>)friend["picture"])["data"])["url"];

                friends.Add(parsedFriend);
            }
        }

        Dictionary<string, object> pagingDic;
        if (Facebook.Unity.Utilities.TryGetValue(friendDic, "paging", out pagingDic))
        {
            string nextPage;
            string priviousPage;
            string before;
            string after;
            
            Facebook.Unity.Utilities.TryGetValue(pagingDic, "next", out nextPage);
            Facebook.Unity.Utilities.TryGetValue(pagingDic, "previous", out priviousPage);
            
            pagingDic = (Dictionary<string, object>)pagingDic["cursors"];
            
            if (priviousPage != string.Empty && Facebook.Unity.Utilities.TryGetValue(pagingDic, "before", out before))
            {
                
                
            }
            if (nextPage != string.Empty && Facebook.Unity.Utilities.TryGetValue(pagingDic, "after", out after))
            {
                
                
            }
        }
        
        
        return friends;
    }

    /// <summary>
    /// Stores the id and picture URL for the callback, then opens the SDK request dialog addressed
    /// to that one friend; the four nulls leave the remaining optional arguments unset.
    /// </summary>
    public void InviteFriends(string id, string pictureUrl)
    {
        strCallBackPictureUrl = pictureUrl;
        inviteID = id;

		
		string[] tos = new string[] { id };
		
		FB.AppRequest(
            "I just smashed you  times! Can you beat it?",
			tos,
			null,
			null,
			null,
			null,
			"Friend Smash Challenge!",
			InviteFriendCallBack);
		

    }

    void InviteFriendCallBack(IAppRequestResult result)
    {
        // A cancel skips the server report, but FriendsManager.InviteCallbackProcess still runs at
        // the end for every outcome.
        if (result.Cancelled)
        {
        }
        else
        {
            if (string.IsNullOrEmpty(result.Error))
            {
                if (!string.IsNullOrEmpty(result.RawResult))
                {
                    // Reads the recipient from the reply's "to" field, reports that id to the game
                    // server, then passes the stored picture URL to
                    // FriendsManager.InviteFriends_CheckRemove.
                    var parsed = LitJson.JsonMapper.ToObject(result.RawResult);
                    string toFriendID = parsed["to"].ToString();
                    MainHomeSocketProcess.Instance.Req_InviteFaceBookFriend(toFriendID);
					FriendsManager.Instance.InviteFriends_CheckRemove(strCallBackPictureUrl);
                }
            }
        }

        FriendsManager.Instance.InviteCallbackProcess();
    }

    /// <summary>
    /// Resets the Facebook state held here, including queued picture requests, and calls the SDK
    /// logout only on the devices that initialized it.
    /// </summary>
    public void LogOut()
    {
        gPTBuffer.bIsFaceBookLogin = false;
        facebookInfo = null;
        T_myProfileImg = null;
        registe_facebook_friends.Clear();
        invitable_facebook_friends.Clear();
        inviteFacebookIDList.Clear();
        r_profileImg.Clear();
        if (gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_Android ||
            gPTBuffer.deviceType == (int)DEVICE_TYPE.kDeviceType_IOS)
        {
            FB.LogOut();
        }
    }

    protected void HandleResult(IResult result)
    {
       
    }

    public void WinLogin()
    {
        // A random GUID goes out as the OAuth state, and the server is later polled with the same
        // value to fetch the matching login.
        var token = System.Guid.NewGuid().ToString();
        string redirectEndpoint = _redirectEndpoint + "?lang=" + gPTBuffer.stMyInfo.szLANG;
        Application.OpenURL(string.Format("https://graph.facebook.com/oauth/authorize?client_id={0}&redirect_uri={1}&state={2}&scope=email",
                                          _facebookAppId,
                                          redirectEndpoint,
                                          token));
        
        // Reset so each login attempt gets its own retry count.
        pingTickCount = 0;
        // Runs once the server answers and repeats the same branch as FaceBookCallBack: account
        // link, or credential storage followed by the game login.
        StartCoroutine(CheckForToken(token,delegate (FaceBookLoginInfo loginInfo) { 
			
			LoadingManager.Instance.CloseLoding();
			facebookInfo = loginInfo;
            if (gPTBuffer.bIsFaceBookAccount)
            {
                MainHomeSocketProcess.Instance._req_FaceBookAccount(facebookInfo.id.ToString(), facebookInfo.access_token);
            }
            else
            {
                gPTBuffer.bIsFaceBookLogin = true;

                gPTBuffer.szLoginID = facebookInfo.id.ToString();
                gPTBuffer.szLoginPW = facebookInfo.access_token;
                gPTBuffer.IsLoginKind = (int)LOGIN_KIND.FACEBOOK;
                Config.setInt(CONFIGIDX.LOGIN_KIND, gPTBuffer.IsLoginKind);

                StartCoroutine("LoadingProfileImg");
                LoginSocketProcess.Instance.Req_Login();
            }
		}));
	}

    float pingTickCount = 0;
    /// <summary>
    /// Loops: request, wait for the download, and if the body is non-empty deserialize it as
    /// FaceBookLoginInfo and hand it to the callback. Each empty body adds one to pingTickCount,
    /// and the 31st closes the loading screen and shows a notice, so with the 1 second pause the
    /// wait is about 30 seconds plus request time.
    /// </summary>
    IEnumerator CheckForToken(string token, System.Action<FaceBookLoginInfo> loginInfo)
    {
        while (true)
        {
            var getAccessTokenURL = _getAccessTokenEndpoint + "?state=" + token;
            
            WWW downloader = new WWW(getAccessTokenURL);
            yield return downloader;
            
            var response = downloader.text;
            
            if (response != string.Empty)
            {
                FaceBookLoginInfo fbInfo = JsonConvert.DeserializeObject<FaceBookLoginInfo>(response);
                loginInfo(fbInfo);
                yield break;
            }
            else
            {
                pingTickCount++;
                
                if (pingTickCount > 30)
                {
					LoadingManager.Instance.CloseLoding();
					Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(100005));
                    yield break;
                }
                    
                yield return new WaitForSeconds(_checkInterval / 1000);
            }
        }
    }

    /// <summary>
    /// Fetches a 100x100 picture for gPTBuffer.szLoginID, stores it in T_myProfileImg and sends it
    /// to each queued caller whose object is active; inactive callers are dropped by the final
    /// Clear and never receive it.
    /// </summary>
    public IEnumerator LoadingProfileImg()
    {
        WWW profilePicture = new WWW("http://graph.facebook.com/" 
             + "" + gPTBuffer.szLoginID + 
             "/picture?width=100&height=100");
        Texture2D tex = new Texture2D(100, 100, TextureFormat.DXT1, false);
        yield return profilePicture;
		
        profilePicture.LoadImageIntoTexture(tex);
        T_myProfileImg = tex;

        int i = r_profileImg.Count - 1;
        while (i >= 0)
        {
            if (r_profileImg[i].obj.activeSelf)
            {
                r_profileImg [i].obj.SendMessage(r_profileImg [i].strMethod, T_myProfileImg);
                r_profileImg.Remove(r_profileImg [i]);
            }
            i--;
        }
        r_profileImg.Clear();

    }
	/// <summary>
	/// With a Facebook login, it answers at once when the picture is loaded and the target is
	/// active, and otherwise queues the request; without one, an active target gets D_Male when
	/// nSEX is 1 and D_Female otherwise.
	/// </summary>
	public void getProfileImg(GameObject returnObj, string method)
	{
		if (gPTBuffer.IsLoginKind == (int)LOGIN_KIND.FACEBOOK)
		{
			if (T_myProfileImg == null)
			{
				// Queued even if the object is inactive now; LoadingProfileImg checks activity
				// when it delivers.
				ReturnProfileImg rpi = new ReturnProfileImg();
				rpi.obj = returnObj;
				rpi.strMethod = method;
				r_profileImg.Add(rpi);
            }
            else
            {
                if (returnObj.activeSelf)
                {
                    returnObj.SendMessage(method, T_myProfileImg);
                }
            }
        }
        else
        {
            if (!returnObj.activeSelf)
            {
                return;
            }

            if (gPTBuffer.stMyInfo.nSEX == 1)
			{
                if (returnObj.activeSelf)
                {
                    returnObj.SendMessage(method, D_Male);
                }
            }
            else
            {
                if (returnObj.activeSelf)
                {
                    returnObj.SendMessage(method, D_Female);
                }
            }
        }
    }



    private static void ShowWindowsMessage(string message)
    {
    }
}
