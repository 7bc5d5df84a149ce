/*
 * Data row holding an integer index, a name and an integer LINK value.
 */
using System;
using UnityEngine;

public class ItemKindDATA {
	public int Index;
	public string Name;

	public int LINK;

}
