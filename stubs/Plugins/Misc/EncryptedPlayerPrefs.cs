// Stands in for EncryptedPlayerPrefs (community script over PlayerPrefs). The stand-in keeps the
// values in PlayerPrefs as they are; the keys the caller sets are kept but not used for any
// encryption.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static string[] keys;

	public static string GetString (string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
	public static void SetString (string key, string value) { PlayerPrefs.SetString(key, value); }
	public static int GetInt (string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
	public static void SetInt (string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static float GetFloat (string key, float defaultValue) { return PlayerPrefs.GetFloat(key, defaultValue); }
	public static void SetFloat (string key, float value) { PlayerPrefs.SetFloat(key, value); }
}
