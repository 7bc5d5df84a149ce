/*
 * Data row holding an integer index, a name, a description and a Mark string.
 */
using System;
using UnityEngine;

public class MonetaryDATA {

	public int Index;
	public string Name;
	public string Desc;
	public string Mark;

}
