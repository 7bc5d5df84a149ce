using System;
using UnityEngine;

public class FortuneCookiesDATA {
	public int Index;
	public string Name;
	public string Desc;
	/// <summary>
	/// For example, 2500 stands for 2500/10000, or 25%.
	/// </summary>
	public long Output_Rate;	// 보상율(1만기준, 기대값/10000)
	public long Output_Value;	// 보상출력(칩으로 즉시 지급)

}
