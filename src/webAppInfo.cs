/*
 * Holds the link settings of one app in an APP_STATE that is filled field by field.
 */
using UnityEngine;
using Newtonsoft.Json;

public class webAppInfo : MonoBehaviour 
{
	public APP_STATE state = new APP_STATE();
	
	public void SetInfo( APP_STATE info )
	{	
		// Copies the values into the existing object, so a reference returned by GetInfo stays
		// current.
		state.bOpen = info.bOpen;
		state.execAndroid = info.execAndroid;
		state.execIOS = info.execIOS;
		state.szAndroidUrl = info.szAndroidUrl;
		state.szGameCode = info.szGameCode;
		state.szIOSUrl = info.szIOSUrl;
	}
	
	public APP_STATE GetInfo()
	{
		return state;
	}
}

public class APP_STATE 
{
	public bool bOpen = false;
	public string szGameCode = string.Empty;
	public string szAndroidUrl = string.Empty;
	public string szIOSUrl = string.Empty;
	public string execAndroid = string.Empty;
	public string execIOS = string.Empty;
}
