/*
 * Data row with an integer index, a title, and long Start and End values.
 */
using System;
using UnityEngine;

public class EventDATA {
	public int		Index;
	public string	Title;
	public long 	Start;
	public long 	End;

}
