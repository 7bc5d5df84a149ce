using System;
using MiniJSON;
using UnityEngine;

public class InviteRewardDATA {
	public int		Index;
	public string	InviteCount;
	public string	Desc;
	public int		Goods_Kind;		// 지급아이템 종류
	public int		Goods_Index;	// 지급아이템 인덱스
	public long		Goods_Value;	// 지급아이템 수치

}
