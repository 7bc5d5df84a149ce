/*
 * Process-wide static state for the client: screen size, scene names, game type, login flags,
 * server addresses, the player's own info and friend list, and web addresses. Other classes read
 * and write these fields directly; FortuneManager, for example, adds prizes to stMyInfo.nMONEY.
 * The helpers change scene, quit, send pings, map the game code to strings and convert between
 * money amounts and comma-grouped text.
 */
using UnityEngine;

public class gPTBuffer
{
    public const int BennerSizeX = 128;
    public const int BennerSizeY = 128;

    public static R_INTOSESSIONOK intoRoomInfo;
    public static CS.R_INTOSESSIONOK C_intoRoomInfo;
    public static Texture2D texBanner1;
    public static WWW wwwBanner1;
    public static string center_Url;
    public static GameObject objOnitem;

    public static float ScreenResolutionWidth  = 1280;
    public static float ScreenResolutionHeight = 720;

    /// <summary>
    /// Static initialisers run in declaration order, so these copy the 1280 and 720 set just above.
    /// Placed before those fields, they would copy 0.
    /// </summary>
    public static int DiviceResolutionWidth  = (int)ScreenResolutionWidth;
    public static int DiviceResolutionHeight = (int)ScreenResolutionHeight;

    public static string C_GameSceneName      = "CapsaSusunGame";
    public static string GameSceneName        = "Game";
    public static string LobbySceneName       = "Lobby";
    public static string MainhomeSceneName    = "MainHome";
    public static string LoginSceneName       = "Login";
    public static string ServerSetSceneName   = "ServerSet";
    public static string LogoSceneName        = "Logo";

    public enum GAME_TYPE
    {
        CAPSASUSUN,
        /// <summary>
        /// CRAZY shares value 0 with CAPSASUSUN, so BADUKI is 1 and GOSTOP is 2, and no comparison
        /// can tell CRAZY from CAPSASUSUN.
        /// </summary>
        CRAZY = CAPSASUSUN,
        BADUKI,
        GOSTOP
    }    

    public static GAME_TYPE GAMECODE = GAME_TYPE.CAPSASUSUN;

    /// <summary>
    /// Takes the value of MainhomeSceneName, which is declared earlier and is therefore already
    /// initialised.
    /// </summary>
    public static string Scene_Type = MainhomeSceneName;

    public static int MAX_USER    = 5;
    public static int MAX_GAMETYPE = 3;

    public static int thisVer       = 11;
    public static int deviceType    = 1;

    public static string   FaceBookAppID      = "YOUR_FACEBOOK_APP_ID";
    
    public static int IsLoginKind = 0;

    public static bool bIsFaceBookLogin = false;

    public static bool bIsFaceBookAccount = false;

    public static int GAME_PACKAGE_TYPE = 0;

    /// <summary>
    /// Values of GAME_PACKAGE_TYPE. 0 is the live (service) package: live URLs and the web
    /// login-server lookup; 1 is the test package that sets its server on the ServerSet screen.
    /// </summary>
    public static class GAME_PACKAGE
    {
        public const int CRAZY_LIVE = 0;
        public const int AGENCY     = 2;    // goes from the logo straight to login
        public const int GUEST      = 3;    // guest sign-up on the home page
    }

    public static int ScreenOffset = 0;
    
    public static stUSERINFO				stMyInfo = new stUSERINFO();

    public static R_INFO_CONNECTREQUEST     INFO_CONNECT = null;

    public static SerializableList<stFriend> f_MyList = new SerializableList<stFriend>();

    public static string szENCRYTID   = string.Empty;
    public static string szLoginID    = string.Empty;
    public static string szLoginPW    = string.Empty;
    public static string szNickName   = string.Empty;
    public static string szRealPW     = string.Empty;

    public static string Login_serverIP      = string.Empty;
    /// <summary>
    /// Ports, channels, room number and level start at -1, and the addresses start as empty
    /// strings.
    /// </summary>
    public static int    Login_serverPort    = -1;
    public static int    Login_loginChannel  = -1;
    public static string   Info_serverIP      = string.Empty;
    public static int    Info_serverPort    = -1;
    public static int    Info_loginChannel  = -1;
    public static string Channel_serverIP    = string.Empty;
    public static int    Channel_serverPort  = -1;
    public static int    Channel_loginChannel= -1;
    public static int    Channel_RoomNo      = -1;
    public static long   Channel_Ante        = 0;
    public static string Channel_RoomPW      = string.Empty;
    public static int    Channel_Level       = -1;
    public static int    Channel_No          = -1;
    public static string Channel_name        = string.Empty;

    public static string UserIP = string.Empty;

    public static int QuickStartType = -1;

    public static bool bAssetLoading            = false;
    public static bool bInfoLogin               = false;
    public static bool bGameServerLogin         = false;

    public static int UseInApp = -1;
    public static float connectionTimeout = 10.0f;
    
	public static bool _bIsJoinRoom = false;
    public static bool bKickOutByInput = false;

	public static bool freeAllinFlag = false;

    public static string szPushDeviceId = string.Empty;
    
	public static bool bUseSafeBox = false;

	public static int openThirdPG = 0;
	public static int PGIndex = 0;

    public static bool b_Payment = false;

    public static string strHomePageUrl = "http://www.cardgame.example/signup_app.php";
    public static string strHomePageUrl_Test = "http://203.0.113.10/signup_app.php";

    public static string strWebServerUrl = "http://util.cardgame.example/get_loginserver_info.php";
    public static System.Collections.Generic.List<Texture2D> listTexture = new System.Collections.Generic.List<Texture2D>();
    public static System.Collections.Generic.List<WWW> listWWW = new System.Collections.Generic.List<WWW>();
    
    public static string strWebFaceBookUrl = "https://www.facebook.com/examplecardgame/";

    public static string Exit_Msg = string.Empty;
    public static string strCheat = string.Empty;
    public static string language = "English";

    public static string szOnitem = string.Empty;

	[HideInInspector]
    public static System.Collections.Generic.List<stANTE_INFO> m_AnteList = new System.Collections.Generic.List<stANTE_INFO>();

	public static string strPurchaseUrl = "http://util.cardgame.example/google_iap.php";
	public static string strPurchaseUrl_Test = "http://203.0.113.10:8888/google_iap.php";

    [HideInInspector]
    public static SerializableList<stActivecon> activeconList = new SerializableList<stActivecon>();

    public static string szGOTOMsg = string.Empty;

    public static string strUpdateURL = "market://details?id=com.example.cardgame";

    public static void Initialize()
    {
        
    }

    public static void SceneLogo()
    {
        AutoFade.LoadLevel(LogoSceneName, 0.5f, 0.5f, Color.black);
    }

    public static void GameExit()
    {
        foreach (System.Diagnostics.ProcessThread thread in System.Diagnostics.Process.GetCurrentProcess().Threads)
        {
            thread.Dispose();
        }

        // The game socket is ended before the process is killed.
        GameSocket.End();
        System.Diagnostics.Process.GetCurrentProcess().Kill();
        Application.Quit();
    }

    public static void req_Login_Ping()
    {
        S_LOGIN_PING packet = new S_LOGIN_PING();
        packet.send();
    }
            
    public static void req_Info_Ping()
    {
        S_INFO_PING packet = new S_INFO_PING();
        packet.send();
    }

    public static void req_Lobby_Ping()
    {
        // Only Baduki uses the root S_PING packet; every other game code, including GOSTOP, sends
        // CS.S_PING.
        if(gPTBuffer.GAMECODE == GAME_TYPE.BADUKI)
        {
            S_PING packet = new S_PING();
            packet.send();
        }
        else
        {
            CS.S_PING packet = new CS.S_PING();
            packet.send();
        }
    }

	public static string GetMoneyString(long money)
	{
        string szMoney = string.Empty;
        int pnt = 0;

        // Zero is handled here because the loop below never runs for it. A negative amount also
        // skips the loop and gives an empty string.
        if(money == 0)
        {
            szMoney = "0";
        }

		// Digits are appended least significant first, then the whole string is reversed.
		while(money > 0)
		{
			int number = (int)(money % 10L);
            szMoney += number.ToString();
            money /= 10;

            // A comma is added only when more digits remain, so there is never a leading comma.
            // For example, 1234567 builds "765,432,1", which reverses to "1,234,567".
            if(money > 0)
            {
                pnt++;

                if(pnt == 3)
                {
                    szMoney += ",";
                    pnt = 0;
                }
            }
		}

        // A single character reads the same both ways, so it is returned unchanged.
        if(szMoney.Length > 1)
        {
            string szRetMoney = string.Empty;

            pnt = szMoney.Length-1;

            for(int i=0; i<szMoney.Length; i++)
            {
                szRetMoney += szMoney[pnt-i];
            }

            return szRetMoney;
        }

        return szMoney;    
	}

    /// <summary>
    /// Turns a comma-grouped amount back into a number, reading the characters from the right.
    /// </summary>
    public static long GetMoneyInt(string money)
    {
        string szMoney = string.Empty;
        int pnt = 00;

        string szGetMoney = string.Empty;
        char[] charMoney = new char[money.Length];

        for(int i=0; i<money.Length; i++)
        {
            // Positions 3, 7 and 11 counted from the right are dropped without being checked,
            // because GetMoneyString puts commas there. For example, "1,234,567" collects
            // "7654321". The input must carry commas in exactly those places, which covers amounts
            // of up to 12 digits.
            if(i == 3 || i == 7 || i == 11)
            {
                continue;
            }

            charMoney[i] = money[money.Length-(i+1)];
            szGetMoney += charMoney[i];

        }

        // Reversing the collected characters restores the original digit order: "7654321" becomes
        // "1234567".
        pnt = szGetMoney.Length-1;

        for(int i=0; i<szGetMoney.Length; i++)
        {
            szMoney += szGetMoney[pnt-i];
        }

        long iMoney = 0;

        // Empty input gives 0 without calling Convert.
        if(szMoney != string.Empty)
        {
            // Convert.ToInt64 throws FormatException for anything other than an optional sign
            // followed by digits.
            iMoney = System.Convert.ToInt64(szMoney);
        }

        return iMoney;
        

    }

    public static string GetGameType()
    {
        if(gPTBuffer.GAMECODE == GAME_TYPE.BADUKI)
        {
            return "B0";
        }
        else if(gPTBuffer.GAMECODE == GAME_TYPE.GOSTOP)
        {
            return "M0";
        }
        else if(gPTBuffer.GAMECODE == GAME_TYPE.CAPSASUSUN)
        {
            return "P0";
        }
        
        // Returned for any GAMECODE value outside the three named cases.
        return "error";
    }

    public static string GetGameTitleName()
    {
        if(gPTBuffer.GAMECODE == GAME_TYPE.BADUKI)
        {
            return "Logo_Baduki";
        }
        else if(gPTBuffer.GAMECODE == GAME_TYPE.GOSTOP)
        {
            return "Logo_Gostop";
        }
        else if(gPTBuffer.GAMECODE == GAME_TYPE.CAPSASUSUN)
        {
            return "Logo_Poker";
        }

        return string.Empty;
    }

    public static string replaceString(string msg)
    {
        // Every "}" in the message becomes a line break.
        string temp = msg.Replace("}","\n");
        return temp;
    }
}
