/*
 * Holds fixed English UI strings as static fields that other code can read or replace.
 */
using UnityEngine;

public class LanguagePack
{
	public static string join_msg = "has invited ";
	public static string join_alram_msg = "has invited you to join Room";

	public static string sorting = "SORTING";
	public static string complete = "COMPLETE";

	public static string invite = "INVITE";
	public static string invite_complet = "INVITE COMPLET";

	public static string invite_msg = "You Can invite play\nfrom Room List";
	public static string wait_msg = "Now Game is in progress.\nPlease wait a moment";
	public static string start_msg = "GAME WILL START SOON.\nPlease Wait";
	public static string result = "RESULT";
}
