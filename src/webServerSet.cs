/*
 * Fetches server state once on Start through a coroutine and records the outcome in getStateOK and
 * serverSetEnd. Package type 1 counts as ready without any request. Other package types download
 * strWebServerUrl. Type 0 also parses the reply into the login address in gPTBuffer. timeout and
 * pasttime are set when a fetch starts and zeroed when the reply arrives.
 */
using UnityEngine;
using System.Collections;

public class webServerSet : MonoBehaviour 
{
	public static System.Collections.Generic.List<string> urlList = new System.Collections.Generic.List<string>();
	
	public static webServerSet Instance = null;
	public bool serverSetEnd = false;
	public int getStateOK = 0;
	public float timeout = 0;
	public float pasttime = 0;
	public string serverMsg = string.Empty;

	public static int runCount = 0;
	
	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		
		Get_ServerState();

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Set_Url( WEBURL url, string strURL )
	{
	}

	public string Get_Url( WEBURL eUrl )
	{
		// Index check: eUrl 2 needs at least three stored urls, otherwise an empty string is
		// returned.
		if ( urlList.Count < (int)eUrl + 1 )
		{
			return string.Empty;
		}

		return urlList[(int)eUrl];
	}
	
	public void Get_ServerState()
	{		
		StopCoroutine("OnStateCallback");
		
		++runCount;
		
		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0f;
		
		StartCoroutine( OnStateCallback() as IEnumerator );
	}
	
	public IEnumerator OnStateCallback ()
	{
		if( gPTBuffer.GAME_PACKAGE_TYPE == 1 )
		{
			getStateOK = 1;
		}
		else
		{
			string url = string.Format(gPTBuffer.strWebServerUrl);
			
			WWW www = new WWW(url);
			
			yield return www;
			
			timeout = 0f;
			pasttime = 0f;
			
			if (www.error != null)
			{	
				getStateOK = 0;
			}
			else
			{
				bool parsed = true;
				if( gPTBuffer.GAME_PACKAGE_TYPE == 0 )
				{
					string result = www.text;
					
					string[] token = result.Split('|');
					int port = 0;
					int channel = 0;
					// Expects "host|port|channel", e.g. "host|7000|3". Extra tokens are ignored.
					// Fewer than three, or a non-numeric port or channel, leave the login fields
					// unchanged.
					parsed = token.Length >= 3 && int.TryParse(token[1], out port) && int.TryParse(token[2], out channel);
					
					if( parsed )
					{
						gPTBuffer.Login_serverIP = token[0];
						
						gPTBuffer.Login_serverPort = port;
						
						gPTBuffer.Login_loginChannel = channel;
					}
				}
				
				// A successful download for package types other than 0 counts as ready without
				// parsing.
				getStateOK = parsed ? 1 : 0;
			}
		}

		// Set on every path, including failures, so waiters must read getStateOK to tell success.
		serverSetEnd = true;
		runCount = 0;
		
		yield return null;
	}
	
}
