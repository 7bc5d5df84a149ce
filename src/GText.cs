using System.Collections.Generic;
using UnityEngine;

/**
 * @description		TEXT 관리 클래스
*/

public class GTEXT {

	static public bool bInit = false;
	static public List<string> ltext;

	/// <summary>
	/// Loads a resource text asset where each line holds a key, then a comma or tab, then the text.
	/// Only the text after the first separator is kept, so list index equals line order.
	/// </summary>
	public static bool Init( string szFile ) {
		TextAsset text = Resources.Load( szFile, typeof( TextAsset ) ) as TextAsset;

		if ( ltext != null && ltext.Count > 0 )
			ltext.Clear();

		if ( text != null ) {
			ltext = new List<string>();

			char[] iDelimiter = { '\r', '\n' };
			string[] pas = text.text.Split( iDelimiter, System.StringSplitOptions.RemoveEmptyEntries );

			for ( int i = 0; i < pas.Length; i++ ) {

				char[] iDelimiter2 = { ',', '\t' };
				string b = pas[i];
				string[] pas1 = b.Split( iDelimiter2, 2, System.StringSplitOptions.RemoveEmptyEntries );
				// A line with no separator, or with blank text after trimming, is kept as an empty
				// entry, so later indices stay in line order.
				string readText = pas1.Length > 1 ? pas1[1].Trim() : string.Empty;

				ltext.Add( readText );
			}
		}
		else {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Returns null when the index is past the loaded list. bInit is never set true here, so Init
	/// runs on every call.
	/// </summary>
	public static string get( GTEXTIDX textidx ) {
		if ( !bInit )
			Init( "GAME_TEXT_ENGLISH" );

		int idx = (int)textidx;

		if ( ltext.Count <= idx )
			return null;

		return ltext[idx];
	}
}
