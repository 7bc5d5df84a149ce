/*
 * Caches the object's Animator and provides handlers that call PlayersInfo.WaitOpen with false
 * after the open animation and true after the close animation, or disable the Animator when the
 * bet-money animation ends.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class AniEvent : MonoBehaviour
{
    Animator m_Animator;

	void Awake(){
		m_Animator = gameObject.GetComponent<Animator> ();
	}
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


    void WaitOpenAniEnd()
    {
        PlayersInfo.Instance.WaitOpen(false);
    }
    void WaitCloseAniEnd()
    {
        PlayersInfo.Instance.WaitOpen(true);
    }

    void BetMoneyAniEnd()
    {
        m_Animator.enabled = false;
    }

}
