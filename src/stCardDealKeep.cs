using UnityEngine;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

/// <summary>
/// 카드 편하게 쓰기위한 셋팅 처리
/// </summary>
public class stCardDealKeep
{
    public int[] cFrame;
    public float dealy;
    public int nTime;
    /// <summary>
    /// Marks a deal as split, for the table animation.
    /// </summary>
    public bool bIsDivide;   //Table Animation때문에 사용할 bool 값.
}
