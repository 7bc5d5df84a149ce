using System;
using UnityEngine;

public class ActiveconDATA {

	public int Index;			// 고유번호
	public string Name;			// 이름
	public string BTN;			// 버튼
	public string Ani;			// 액션
	public int Price_Kind;		// 필요 구매종류
	public long Price_Value;	// 필요 구매수치
	public float Move_Time;		// Rotation 상수

}
