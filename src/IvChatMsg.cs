/*
 * Holds one chat line label, and SetMsg replaces its text.
 */
using UnityEngine;

public class IvChatMsg : MonoBehaviour {

	public UILabel mMSG;


	void Awake()
	{
	}

	public void SetMsg(string msg)
	{
			mMSG.text = msg;
	}

}
