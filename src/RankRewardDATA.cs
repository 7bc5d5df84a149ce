/*
 * Data row pairing a target range and a target value with goods kind, index and value fields.
 */
using System;
using UnityEngine;

public class RankRewardDATA {
	public int Index;
	public string Name;
	public string Desc;

	public int Target_Range;	// 순위
	public long Target_Value;	// 레벨

	public int Goods_Kind;
	public int Goods_Index;
	public long Goods_Value;
}
