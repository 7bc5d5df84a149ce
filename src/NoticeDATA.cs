using System;
using MiniJSON;
using UnityEngine;

/// <summary>
/// One notice or event row; title, body and URL each come as KR, EN and ID fields.
/// </summary>
public class NoticeDATA {

	public int		Index;

	public string 	TitleKR;			// 공지사항 제목
	public string 	TitleEN;
	public string 	TitleID;

	public string	DescKR;				// 공지사항 내용, URL, 이벤트탭인덱스 중 하나
	public string 	DescEN;
	public string 	DescID;

	public int		ACT;				// 페이지 진입시 공지사항 리스트 표시 여부
	public int		Kind;				// 공지사항 or 이벤트 리스팅

	public string 	URLKR;				// URL, DescKR 보다 우선
	public string 	URLEN;
	public string 	URLID;

	public int		FUNC;				// 공지사항 선택 -> (이동)기능 구분 : 잭팟 / 이벤트 쇼핑 등등
	public int 		Highlight;			// 강조표시여부
	public int 		STATE;				// 공지사항 진행중/종료 구분
	
}
