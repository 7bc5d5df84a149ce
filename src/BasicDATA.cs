/*
 * Plain data row holding an integer index, a string value and a description.
 */
using System;
using MiniJSON;
using UnityEngine;

public class BasicDATA {
	public int Index;
	public string Value;
	public string Desc;

}
