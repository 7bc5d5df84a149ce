/*
 * Keeps a static list of app entries keyed by szGameCode, shared by every instance.
 */
using UnityEngine;
using Newtonsoft.Json;

public class webAppInfos : MonoBehaviour 
{
	public static webAppInfos Instance = null;

	public static System.Collections.Generic.List<APP_STATE> appList = new System.Collections.Generic.List<APP_STATE>();

	void Awake()
	{
		Instance = this;
	}

	public void SetAppInfo( APP_STATE app )
	{
		// Entries are matched by szGameCode, so a new object with an existing szGameCode updates that entry.
		// Only the first entry whose code matches is updated.
		if( GetAppGameInfo( app.szGameCode ) == null )
		{
			// The caller's own object is added, so later changes to it show in the list.
			appList.Add(app);
		}
		else
		{
			for(int i=0;i<appList.Count;i++)
			{
				if( appList[i].szGameCode.Equals( app.szGameCode ) )
				{
					appList[i].bOpen = app.bOpen;
					appList[i].execAndroid = app.execAndroid;
					appList[i].execIOS = app.execIOS;
					appList[i].szAndroidUrl = app.szAndroidUrl;
					appList[i].szGameCode = app.szGameCode;
					appList[i].szIOSUrl = app.szIOSUrl;
					break;
				}
			}
		}
	}
	public APP_STATE GetAppGameInfo( string szGameCode )
	{
		for(int i=0;i<appList.Count;i++)
		{
			// Linear search that returns the first entry with the code, or null when none matches.
			if( appList[i].szGameCode.Equals( szGameCode ) )
			{
				return appList[i];
			}
		}	

		return null;
	}

	public int GetOpenAppCount()
	{
		int count = 0;
		
		for(int i=0;i<appList.Count;i++)
		{
			// Counts only entries whose bOpen flag is set; an empty list gives 0.
			if( appList[i].bOpen )
				count++;
		}
		
		return count;
	}	
	public void ClearList()
	{
		appList.Clear();
	}
}
