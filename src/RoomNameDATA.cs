/*
 * Data row holding an integer index and three name strings suffixed KR, EN and ID.
 */
using System;
using UnityEngine;

public class RoomNameDATA {

	public int Index;
	public string Name_KR;
	public string Name_EN;
	public string Name_ID;
	
}
