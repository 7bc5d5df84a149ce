using System;
using UnityEngine;

public class UserActionDATA {
	public int Index;
	public string Letter;
	public string Desc;
}
