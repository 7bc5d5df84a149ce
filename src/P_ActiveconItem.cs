/*
 * Shows one activecon item's icon and an optional countdown that ticks once per second. A time of
 * -1 hides the countdown.
 */
using UnityEngine;
using System;
using System.Collections;

public class P_ActiveconItem : MonoBehaviour
{
	public int itemIndex;
	public int remainSeconds;
    
    public UISprite S_Icon;
    public UILabel L_RemainSeconds;

    public int getItemIdx()
    {
        return itemIndex;
    }

    public void SetItem(ActiveconDATA data, int seconds)
    {
        itemIndex = data.Index;
        S_Icon.spriteName = data.BTN;
		remainSeconds = seconds;
        // With -1 the label is hidden and no countdown runs; any other value, even 0, restarts it.
        if (remainSeconds == -1)
        {
            L_RemainSeconds.gameObject.SetActive(false);
        }else
        {
            L_RemainSeconds.gameObject.SetActive(true);
            StopCoroutine("CheckRemainTime");
            StartCoroutine("CheckRemainTime");
        }
    }

    public void StartCheckRemainTime(int time)
    {
        remainSeconds = time;
        // Unlike SetItem, the countdown restarts only for a positive time.
        if (remainSeconds > 0)
        {
            StopCoroutine("CheckRemainTime");
            StartCoroutine("CheckRemainTime");
        }
    }

    public void StopCheckRemainTime()
    {
        StopCoroutine("CheckRemainTime");
    }
    public IEnumerator CheckRemainTime()
    {
        while (true)
        {
            SetRemainTime();
            yield return new WaitForSeconds(1);
            // Shows the time, waits a second, then counts down. At zero it clamps and stops this
            // coroutine by name.
            --remainSeconds;
            if (remainSeconds <= 0)
            {
                remainSeconds = 0;
                StopCoroutine("CheckRemainTime");
            }
        }
    }

    void SetRemainTime()
    {
        TimeSpan t = TimeSpan.FromSeconds(remainSeconds);
        string s = t.ToString();
        // TimeSpan.ToString gives "d.hh:mm:ss" when the time is a day or more, otherwise
        // "hh:mm:ss". Examples: 90061 gives "1.01:01:01", shown as day 1 plus hour "01". 3725
        // gives "01:02:05", shown as "01:02". 125 gives "00:02:05", shown as "02:05".
        string[] sz = s.Split('.');

        string remDay = GameSceneManager.Instance.LanguageConvert(1304);
        string remTime = GameSceneManager.Instance.LanguageConvert(1308);
        if (sz.Length > 1)
        {
            string[] szTime = sz[1].Split(':');
            L_RemainSeconds.text =  string.Format(remDay,sz[0])+string.Format(remTime,szTime[0]);
        }
        else
        {
            string[] szTime = sz[0].Split(':');
            string temp = string.Empty;
            int tem = Convert.ToInt32(szTime[0]);
            if(tem > 0)
            {
                temp = szTime[0]+":"+szTime[1];
            }else
            {
                temp = szTime[1]+":"+szTime[2];
            }
            L_RemainSeconds.text = string.Format(remTime,temp);
        }
    }
}
