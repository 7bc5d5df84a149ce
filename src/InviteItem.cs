/*
 * Drives one row of the invite list. Start sends the row's and the button's click messages to the
 * PANEL_SEND_INVITE instance. The panel's _SelectInviteItem field keeps at most one row
 * highlighted.
 */
using UnityEngine;

public class InviteItem : MonoBehaviour 
{
	public UISprite ussLineBar;
	public UISprite usGMark;
	public UILabel ulID;
	public UILabel ulGold;
	public UIButton btnInvite;

	void Start ()
	{
        transform.GetComponent<UIButtonMessage>().target = PANEL_SEND_INVITE._Instance.gameObject;
        btnInvite.GetComponent<UIButtonMessage>().target = PANEL_SEND_INVITE._Instance.gameObject;

        // An alpha of 0.01 leaves the bar nearly invisible; it marks the unfocused state.
        ussLineBar.color = new UnityEngine.Color(1.0f, 0.5f, 0.0f, 0.01f);  
        SetBtnEnable(true);
	}
				
	public void SetID(string id)
	{
		ulID.text = id;
	}
	
	public string GetID()
	{
		return ulID.text;
	}
	
	public void SetMoney(long money)
	{
		// The label is resized first, so its width matches the new text before the mark is placed.
		ulGold.text = GameFunction.GetMoney(money);

		// 텍스트 완료 후 자동 위치 배치
		ulGold.AssumeNaturalSize();
		// Moves the mark from the label's local x by half the label's scaled width, keeping y and
		// z.
		usGMark.transform.localPosition = new Vector3(		
		                                              ulGold.transform.localPosition.x + (ulGold.width * ulGold.transform.localScale.x) / 2,
		                                              usGMark.transform.localPosition.y,
		                                              usGMark.transform.localPosition.z);
	}
	
	public void SetBtnEnable(bool bIsEnable)
	{
		btnInvite.isEnabled = bIsEnable;
	}

    //포커스 블랜드
    public void SetFocusBlend(bool onOff)
    {
		if (onOff == true)
		{

			ussLineBar.color = new UnityEngine.Color(1.0f, 0.5f, 0.0f, 0.5f);   

			// Clears the highlight of the previously selected row before this row replaces it.
			if (PANEL_SEND_INVITE._Instance._SelectInviteItem != null && PANEL_SEND_INVITE._Instance._SelectInviteItem != this)
				PANEL_SEND_INVITE._Instance._SelectInviteItem.SetFocusBlend(false);

			PANEL_SEND_INVITE._Instance._SelectInviteItem = this;
		}
		else
		{
			ussLineBar.color = new UnityEngine.Color(1.0f, 0.5f, 0.0f, 0.01f);
		}
    }
}
