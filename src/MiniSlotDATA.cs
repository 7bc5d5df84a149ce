/*
 * Data row with an index, an integer value, a name, a description and five long reel values.
 */
using System;
using UnityEngine;

public class MiniSlotDATA {
	public int Index;
	public int Value;
	public string Name;
	public string Desc;

	public long Reel_1;
	public long Reel_2;
	public long Reel_3;
	public long Reel_4;
	public long Reel_5;
}
