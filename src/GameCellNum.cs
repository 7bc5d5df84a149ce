/*
 * Shows one numeric glyph from an NGUI atlas. The sprite name is a font prefix ("NG" or "NB") plus
 * the index, except index 15, which shows "i_Coin". Every frame change reapplies the stored width
 * and height, 20x30 unless SetScale changed them.
 */
using UnityEngine;

public class GameCellNum : MonoBehaviour {

	private string mFontType = "NG";
	public UISprite mSprite;
	
	/// <summary>
	/// Only SetFrame(int) updates this; the string overload leaves it as it was, so GetFrame
	/// returns the last int index or the initial 53.
	/// </summary>
	private int cFrame  = 53;
	private int orgScaleX;
	private int orgScaleY;
	private int orgScaleZ;
	
	private void Awake () {

		mSprite = GetComponent<UISprite>();
		
		orgScaleX = 20;
		orgScaleY = 30;
		orgScaleZ = 1;
	}
		
	// Use this for initialization
	void Start () {
		
		if(mSprite != null)
			mSprite.enabled = false;
	}
	
	/// <summary>
	/// 0이면 일반 폰트 1이면 큰폰트
	/// </summary>
	/// <param name="typeInx"></param>
	public void SetFontType (int typeInx) {

		// Any value other than 1 falls back to "NG"; for example, SetFontType(1) then SetFrame(7)
		// shows "NB7".
		mFontType = "NG";

		if(typeInx == 1)
		{
			mFontType = "NB";
		}
	}
	
	public void SetFrame (int numInx) {
		
		cFrame = numInx;
	
		if(numInx == 15)
		{
			mSprite.spriteName = "i_Coin";
			
			mSprite.width = orgScaleX;
			mSprite.height = orgScaleY;
		}
		else
		{
			mSprite.spriteName = mFontType + numInx.ToString();
			mSprite.width = orgScaleX;
			mSprite.height = orgScaleY;
		}
	}

	public void SetFrame(string fontName, int numInx)
	{
		mSprite.spriteName = fontName + numInx.ToString();
		mSprite.width = orgScaleX;
		mSprite.height = orgScaleY;
    }
	
	public int GetFrame () { 

		return cFrame; 	
	}
	
	public void EnableObject (bool onOff) {
		
		mSprite.enabled = onOff;
	}

    public void SetPosition(float x, float y, float z)
    {
        transform.localPosition = new Vector3(x, y, z);
    }
	
	public void SetScale (float x , float y , float z) 
    {
		// Sizes are truncated to whole pixels; z is stored but has no effect on the sprite.
		orgScaleX = (int)x;
		orgScaleY = (int)y;
		orgScaleZ = (int)z;

        mSprite.width = orgScaleX;
        mSprite.height = orgScaleY;
	}
}
