/*
 * Data row for one shop entry. It has integer category and display fields, a price and a goods
 * triple (kind, index, value), and PR and ItemCode strings.
 */
using System;
using UnityEngine;

public class ShopDATA {

	public int Index;
	public string Name;

	public int PG;
	public int Type;

	public int Type_Value;
	public int Display;
	public int Lineup;
	public int Shop;
	public int Bonus;

	public int Price_Monetary;
	public int Price_Kind;
	public long	Price_Value;

	public int Goods_Kind;
	public int Goods_Index;
	public long	Goods_Value;

	public string 	PR_Value;
	public string 	PR_Per;

	public string   ItemCode;

}
