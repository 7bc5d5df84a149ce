/*
 * Emoticon button. At Start it sends its UIButtonMessage to the Capsa or the regular emoticon
 * panel, depending on the game code. Setting ID shows a face sprite.
 */
using UnityEngine;

public class LBtEmo : MonoBehaviour
{
	int							nID;
	public UISprite				gndBtn;
	public UISprite				emoSprite;
	public float				forAniBlend;

	// Use this for initialization
	void Awake()
	{
		nID					= 0;
		gndBtn				= GetComponent<UISprite>();
		emoSprite			= transform.FindChild("emo").GetComponent<UISprite>();
	}

	void Start()
	{
		if ((int)gPTBuffer.GAMECODE == (int)gPTBuffer.GAME_TYPE.CAPSASUSUN )
		{
			transform.GetComponent<UIButtonMessage>().target = P_Emoticon_Capsa.Instance.gameObject;
		}
		else
		{
			transform.GetComponent<UIButtonMessage>().target = P_Emoticon.Instance.gameObject;
		}
	}

	public int ID
	{
		get { return nID; }
		set
		{
			// IDs outside 0 to 20 are ignored.
			if (value < 0 || value > 20)
				return;
			nID = value;

			string[] test = { "angry", "cry", "huk", "smail", "wink" };
			// The face is chosen at random, not from the ID; for example ran 3 gives
			// "ig_emot_icon_smail" at 150×150.
			int ran = Random.Range(0, 5);

			emoSprite.spriteName = "ig_emot_icon_" + test[ran];
			emoSprite.width = 150;
			emoSprite.height = 150;
		}
	}


}
