/*
 * One cookie in the fortune-cookie popup. SetMove slides it to one of five slots and then starts a
 * coroutine that now and then plays its idle "normal" animation. NGUI hover and press messages
 * drive the hover state and report the cookie's slot to FortuneManager.SelectCookie. Select or
 * Disable then stop the idle loop and set the final Animator state, and Init resets the cookie for
 * the next round.
 */
using UnityEngine;
using System.Collections;

public class CookieItem : MonoBehaviour {

    int Idx;
    /// <summary>
    /// Local X positions for slots 0 to 4, spaced 174 units apart around the centre. SetMove
    /// indexes this array directly, so its argument must be 0 to 4.
    /// </summary>
    int[] MoveX = { -348, -174, 0, 174, 348};

    public void Init()
    {
        gameObject.GetComponent<Animator>().SetBool("normal", false);
        gameObject.GetComponent<Animator>().SetBool("hover", false);
        gameObject.GetComponent<Animator>().SetBool("disable", false);
        gameObject.GetComponent<Animator>().SetBool("select", false);
        
        gameObject.transform.localPosition = new Vector3(0f, -120f, 0f);
    }

    public int GetIndex()
    {
        return Idx;
    }

    public void SetMove(int idx)
    {
        SetBoxCollider(true);

        // Idx is the slot, not the position in FortuneManager's Cookie_Item array. OnPress reports
        // it, and SetMoney compares it with the chosen slot.
        Idx = idx;

        // The idle loop starts only after the 0.3 second slide has finished.
        LeanTween.moveLocalX(gameObject, MoveX[idx], 0.3f).setOnComplete(()=>
        {
            StartCoroutine("RandomAniStart");
        });
    }

    IEnumerator RandomAniStart()
    {
        while(true)
        {
            // The int overload returns 0 to 3, so each one-second tick has a one-in-four chance of
            // setting "normal".
            int temp = Random.RandomRange(0, 4);

            if(temp == 2)
            {
                gameObject.GetComponent<Animator>().SetBool("normal", true);
            }

            yield return new WaitForSeconds(1f);
        }
        
    }

    void NormalEnd()
    {
        gameObject.GetComponent<Animator>().SetBool("normal", false);
    }

    void OnHover(bool isOver)
    {
        if(isOver)
        {
            gameObject.GetComponent<Animator>().SetBool("normal", false);
            gameObject.GetComponent<Animator>().SetBool("hover", true);
        }
        else
        {
            gameObject.GetComponent<Animator>().SetBool("hover", false);
        }
    }

    void OnPress(bool isDown)
    {
        if(isDown)
        {
            FortuneManager.Instance.SelectCookie(Idx);
        }
    }

    public void SetBoxCollider(bool OnOff)
    {
        gameObject.GetComponent<BoxCollider>().enabled = OnOff;
    }

    public void Select()
    {
        // The string form of StopCoroutine matches the StartCoroutine("RandomAniStart") call in
        // SetMove.
        StopCoroutine("RandomAniStart");
        gameObject.GetComponent<Animator>().SetBool("hover", false);
        gameObject.GetComponent<Animator>().SetBool("normal", false);
        gameObject.GetComponent<Animator>().SetBool("select", true);
    }

    public void Disable()
    {
        StopCoroutine("RandomAniStart");
        gameObject.GetComponent<Animator>().SetBool("normal", false);
        gameObject.GetComponent<Animator>().SetBool("hover", false);
        gameObject.GetComponent<Animator>().SetBool("disable", true);
    }

    void SelectAniEnd()
    {
        LeanTween.moveLocalX(gameObject, 0, 0.1f);
    }

    void ShowChip()
    {
        FortuneManager.Instance.ShowChip();
    }
}
