using System;
using UnityEngine;
using MiniJSON;

public class PGDATA {
	public int Index;
	public string Name;
	public int DP_Sort;		// 로비에서 바로가기(할당될경우 등록된 순서대로, 실패하면 DEFAULT)
	public string PG_URL;	// 플랫폼
	public int PlayStore;	// NULL 0
	public int AppleStore;	// NULL 0
	public int PCStore;		// NULL 0
}
