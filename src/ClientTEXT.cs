/*
 * Data row pairing an index and a description with Korean, English and Indonesian strings.
 */
using System;
using UnityEngine;

public class ClientTEXT {
	public long	Index;
	public string	Desc;
	public string	Korean;
	public string	English;
	public string	Indonesian;

}
