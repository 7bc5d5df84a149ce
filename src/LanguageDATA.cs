/*
 * Data row holding an integer index, a name and a description string.
 */
using System;
using UnityEngine;

public class LanguageDATA {
	public int Index;
	public string Name;
	public string Desc;

}
