using System;
using UnityEngine;

public class EmoticonDATA {
	
	public int Index;			// 고유번호
	public string Name;			// 이름
	public string BTN;			// 버튼
	public string Ani;			// 액션

}
