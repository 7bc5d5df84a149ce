/*
 * Click tweens moveObj toward toTarget, with X and Y on separate easings and durations (0.5 s and
 * 0.4 s); Click_init moves it back over 1 s to the position saved in Start.
 */
using UnityEngine;
using System;

public class Test : MonoBehaviour
{
    public GameObject moveObj;
    public GameObject toTarget;

    private Vector3 firstPos;

    private static Action hh;

    void Start()
    {
        firstPos = moveObj.transform.position;
    }

    public void Click()
    {
        LeanTween.moveX(moveObj, toTarget.transform.position.x, 0.5f).setEaseOutCirc().setOnComplete(() => { });
        LeanTween.moveY(moveObj, toTarget.transform.position.y, 0.4f).setEaseOutQuad();
    }

    public void Click_init()
    {
        LeanTween.move(moveObj, firstPos, 1).setEaseInOutCubic();
    }
}
