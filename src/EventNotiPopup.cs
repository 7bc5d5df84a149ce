/*
 * Shows one event notice as a popup: ShowENPopup copies the notice data and its language-specific
 * URL, opens the edge animation and blind, and for kinds 0 and 1 loads the image through
 * WebImgDown. ClosePopup hides it, and a failed download closes it as well.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventNotiPopup : MonoBehaviour
{
	public static EventNotiPopup Instance;

	[HideInInspector]
	public int Index;
	[HideInInspector]
	public int Kind;
	[HideInInspector]
	public string URL;
	[HideInInspector]
	public int FUNC;

	public GameObject Edge;
	public UITexture T_mainImg;
	public UISprite S_Blind;

	void Awake()
	{
		Instance = this;
		// Grows the blind by ScreenOffset at both ends so it covers the offset screen, then hides
		// it until a popup opens.
		S_Blind.height = (int)S_Blind.localSize.y + gPTBuffer.ScreenOffset*2;
		S_Blind.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start ()
	{
	}

	public bool CheckShowPopup()
	{
		if(S_Blind.gameObject.activeSelf)
		{
			ClosePopup();
			return true;

		}

		return false;
	}

	public void ShowENPopup(stNotice itemData)
	{
		// 데이터 셋팅
		Index = itemData.Index;
		Kind = itemData.Kind;
		FUNC = itemData.FUNC;
		// Only "En" and "Id" set URL; for any other language the previous value stays.
		if(gPTBuffer.stMyInfo.szLANG == "En")
			URL = itemData.URLEN;
		else if(gPTBuffer.stMyInfo.szLANG == "Id")
			URL = itemData.URLID;

		Edge.SetActive(true);
		Edge.GetComponent<Animator>().SetBool("on", true);
		S_Blind.gameObject.SetActive(true);

		if( Kind == 0 || Kind == 1 )
			StartCoroutine("WebImgDown",URL);
	}

	public void ClosePopup()
	{
		S_Blind.gameObject.SetActive(false);
		Edge.GetComponent<Animator>().SetBool("on", false);
	}

	public void EndPopup()
	{
		T_mainImg.mainTexture = null;
	}

	IEnumerator WebImgDown(string url)
	{
		WWW www = new WWW(url);
		yield return www;

		if(string.IsNullOrEmpty(www.error))
		{
			Texture2D mTex = www.texture;
			www.LoadImageIntoTexture(mTex);
			if (mTex != null)
			{
				T_mainImg.mainTexture = mTex;
			}
		}
		else
		{
			ClosePopup();
		}

		www.Dispose();
	}
}
