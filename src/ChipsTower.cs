/*
 * Builds the pot's chip pile from money amounts: AddMoney splits an amount into decimal digits and
 * spawns PChip children per digit. Each call stamps its chips with one shared depth value, which
 * then increases. A per-frame Update starts the throw animations of newly queued chips.
 * SetChipBlind then darkens chips more than five throws old. towerMoney keeps the running pot
 * total, and Reset clears children, lists and total.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipsTower : MonoBehaviour
{
    public static ChipsTower Instance;
    public GameObject pChip;
    float spotX;
    float spotY;
    long towerMoney;
    float wmTick;
    int activeMode;
    /// <summary>
    /// Chips holds every spawned chip for blinding and result fading, while throwChips holds only
    /// chips still waiting for their first animation.
    /// </summary>
    List<GameObject> Chips = new List<GameObject>();
    /// <summary>
    /// Shared draw depth for all chips of one AddMoney call; it grows by one per call, so later
    /// throws draw on top.
    /// </summary>
    int chipDepth = 1;
    List<long> chipMoney = new List<long>();
    List<GameObject> throwChips = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Reset();
    }

    public void Reset()
    {
        NGUITools.DestroyChildren(this.gameObject.transform);
        Chips.Clear();
        throwChips.Clear();
        towerMoney = 0;
        MoveToAlpha(0.0f, 1.0f, 0.0f, 0.01f, null);
    }

    void Update()
    {
        wmTick += Time.deltaTime;
        // Queued chips are started at most once per 0.01 s of accumulated frame time.
        if (wmTick < 0.01f) return;

        wmTick = 0;
        for (int i = 0; i < throwChips.Count; i++ )
        {
            if (throwChips[i] == null) continue;

            throwChips[i].GetComponent<PChip>().StartAni();
            throwChips.Remove(throwChips[i]);
        }
    }

    public long GetTowerMoney()
    {
        return towerMoney;
    }

    public void ThrowChips(int player, long money)
    {
        AddMoney(player, money, false);
    }

    /// <summary>
    /// Seat -1 keeps the last spot position, and ani true makes PChip place chips directly instead
    /// of tweening them.
    /// </summary>
    public void DefaultChips(long money)
    {
        AddMoney(-1, money, true);
    }

    /// <summary>
    /// Digit i counts units of ten to the power j = digits − (i + 1). A digit of 5 or more adds one
    /// five-unit chip plus digit − 5 single chips. For 1270: one Chip3, two Chip2, then one Chip1_5
    /// and two Chip1; zeros add nothing.
    /// </summary>
    public void AddMoney(int player, long money, bool ani)
    {
        towerMoney += money;

        char[] toc = money.ToString().ToCharArray();
        for (int i = 0; i < toc.Length; ++i)
        {
            int index = System.Convert.ToInt32(toc[i].ToString());
            if (index <= 0) continue;

            int cc = index;

            if (index >= 5)
            {
                cc = index - 5;
                SetSpotPos(player);
                int j = toc.Length - (i + 1);
                AddChips(j, chipDepth, ani, true);
            }

            for (int k = 0; k < cc; k++)
            {
                SetSpotPos(player);
                int j = toc.Length - (i + 1);
                AddChips(j, chipDepth, ani, false);
            }
        }

        ++chipDepth;
        // The blind check runs 0.5 s later, after the new chips have been added.
        Invoke("SetChipBlind", 0.5f);
    }

    void AddChips(int idx, int depth, bool ani, bool x5)
    {
        GameObject obj = NGUITools.AddChild(this.gameObject, pChip);
        obj.GetComponent<PChip>().SetChip(idx, depth, ani, x5);
        obj.GetComponent<PChip>().SetPosXY(spotX, spotY);
        throwChips.Add(obj);
        Chips.Add(obj);
    }

    /// <summary>
    /// Seats 0..4 map to fixed local throw origins; any other value leaves spotX and spotY as they
    /// were.
    /// </summary>
    void SetSpotPos(int player)
    {
        if (player == 0)
        {
            spotX = 0.0f;
            spotY = -95.0f;
        }
        else if (player == 1)
        {
            spotX = 231.0f;
            spotY = -14.0f;
        }
        else if (player == 2)
        {
            spotX = 231.0f;
            spotY = 155.0f;
        }
        else if (player == 3)
        {
            spotX = -216.0f;
            spotY = 182.0f;
        }
        else if (player == 4)
        {
            spotX = -216.0f;
            spotY = 17.0f;
        }
    }

    void SetChipBlind()
    {
        // With depth d, chips whose depth is below d − 5 are blinded; e.g. at d = 8, depths 1 and
        // 2 are darkened.
        if (chipDepth < 5) return;

        for (int i = 0; i < Chips.Count; i++)
        {
            if (Chips[i] != null && Chips[i].GetComponent<PChip>().GetDepth() < chipDepth - 5)
                Chips[i].GetComponent<PChip>().ShowBliend();
        }
    }

    public void ShowWinMoney()
    {
        for (int i = 0; i < Chips.Count; i++)
        {
            if (Chips[i] != null)
                Chips[i].GetComponent<PChip>().ResultChips();
        }
    }

    /// <summary>
    /// A new TweenAlpha component is added on each call; a zero duration becomes 0.01 s. Without a
    /// callback name, TweenEnd removes the tweener when it finishes.
    /// </summary>
    public void MoveToAlpha(float start, float end, float delay, float duration, string strEnd)
    {	
        TweenAlpha tw = this.gameObject.AddComponent<TweenAlpha>();
        if (duration == 0) duration = 0.01f; 
        tw.from = start;
        tw.to = end;
        tw.delay = delay;
        tw.duration = duration;
        tw.eventReceiver = this.gameObject;
        if (strEnd != string.Empty && strEnd != null)
            tw.callWhenFinished = strEnd;
        else
            tw.callWhenFinished = "TweenEnd";

        tw.enabled = true;
    }

    public void TweenEnd(UITweener tweenpos)
    {
        Destroy(tweenpos);
    }
}
