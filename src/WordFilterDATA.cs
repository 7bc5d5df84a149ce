using System;
using UnityEngine;

public class WordFilterDATA {

	public int		Index;
	public string 	Filter;	// 채팅 욕설 필터링 단어
	
}
