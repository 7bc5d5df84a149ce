/*
 * Masks listed words in chat text with a character trie kept in CIMPL. addSlangFile reads a text
 * resource line by line, skipping empty lines and lines that start with //, and addSlang adds each
 * word to the trie. filterSlang loads the "Slang" resource when the trie is empty, checks the text
 * with hasSlang, and only then has filter overwrite every matched span with 'O'. Awake sets the
 * static Instance, and filterSlang tests that instance's trie for emptiness.
 */
using System.IO;
using UnityEngine;

public class CSlangFilter : MonoBehaviour 
{
	private CIMPL _Impl;

	public static CSlangFilter Instance = null;
	//--------------------------------------------------------------------------
	// 생성자.
	//--------------------------------------------------------------------------
	void Awake()
	{
		_Impl = new CIMPL();
		Instance = this;
	}

	public bool addSlangFile( string pFileName )
	{
		TextAsset ta = Resources.Load(pFileName) as TextAsset;
		if(ta == null)
		{
			return false;
		}
		StringReader mStreamReader = new StringReader(ta.text);
		if(mStreamReader == null)
		{
			return false;
		}

		string str = string.Empty;
		while(str != null)
		{
			str = mStreamReader.ReadLine();
			if(str != null)
			{
				int slen = str.Length;
				if(slen < 1)
				{
					continue;
				}
				if(slen > 1 && str[0] == '/' && str[1] == '/')
				{
					//--------------------------------------------------------------
					// 주석
					//--------------------------------------------------------------
					continue;
				}
				addSlang(str);
			}
		}

		return true;
	}


	public void addSlang(string slang)
	{
		// Longer words are dropped because each word is copied into a 256-char buffer below.
		if(slang.Length > 256)
		{
			return;
		}

		//구두점으로 분류되는 문자는 단어 사전에 포함되지 않는다.
		string punctuations = _Impl.getPunctuations();
		for(int i=0; i<slang.Length; i++)
		{
			for(int p=0; p<punctuations.Length; p++)
			{
				if(slang[i] == punctuations[p])
				{
					return;
				}
			}
		}

		char[] szTemp = new char[256];
		System.Array.Clear(szTemp, 0, 256);
		slang.ToCharArray().CopyTo(szTemp, 0);
		
		CSlangNode pNode = _Impl.nodeRoot;
		// addChild reuses an existing child, so words sharing a prefix share one path from the
		// root.
		for(System.UInt32 i=0; i<slang.Length; ++i)
		{
			pNode = pNode.addChild((byte)szTemp[i]);
		}	
		// Marks the word's last node; match stops at the first marked node it reaches.
		pNode.setLeafNode(true);
	}

	public string filterSlang( string pText )
	{
		// An empty root means no word was added yet, so the default resource is loaded at this
		// point.
		if(Instance._Impl.nodeRoot.Count == 0) 
		{
            Instance.addSlangFile("Slang");
        }

		string pResult = string.Empty;

		if (hasSlang( pText ))
		{
			pResult = filter( pText );
			return pResult;
		}
		return pText;
	}

	private string filter(string original)
	{
		string result = original;
		char[] buffer = result.ToCharArray();

		System.UInt32 i = 0;
		while(i < original.Length)
		{
			// match returns how many characters from i, skipped punctuation included, make up a
			// word; e.g. with "ab" listed, text "xa.b" at i=1 gives 3 and indices 1 to 3 become
			// 'O'.
			System.UInt32 matched = match(original.Substring( (int)i, (int)(original.Length - i) ));
			if(matched > 0)
			{
				for(int j=0; j<matched; ++j)
				{
					buffer[(int)i+j] = 'O';
				}
				// The whole matched span is skipped, so the scan resumes right after the masked
				// word.
				i += matched;
			}
			else
			{
				i++;
			}
		}
		
		result = new string (buffer, 0, buffer.Length);

		return result;
	}

	private bool hasSlang(string original)
	{
		for(int i=0; i<original.Length - 1; ++i) 
		{
			if( match( original.Substring( (int)i, ((int)(original.Length - i)) ) ) > 0 )
			{
				return true;
			}
		}
		return false;
	}



	//--------------------------------------------------------------------------
	// 
	//--------------------------------------------------------------------------
	private System.UInt32 match(string text)
	{
		if(string.IsNullOrEmpty(text))
		{
			return 0;
		}

		//첫 문자가 구두점인 경우 루핑 필요 없음.
		if( isPunctutation(text[0]) )
		{
			return 0;
		}

		CSlangNode node = _Impl.nodeRoot;
		for(System.UInt32 i=0; i<text.Length; ++i)
		{
			//문장 중간에 특수 구두점을 넣어서 필터를 회피하는 시도를 예방하기 위함. 하지만... 아이폰이나 안드로이드 패드 채팅 입력기에서 새롭게 영어를 조합해서 넣지 않는 경우 방어하지 못할 수 도 있음.
			if( isPunctutation(text[(int)i]) )
			{
				continue;
			}

			// Uses the character's low byte as the key, as addSlang does when building the trie.
			System.UInt32 idx = (byte)(text[(int)i]);
			node = node.findChild(idx);
			if(node == null)
			{
				return 0;
			}
			
			if (node.isLeafNode() == true)
			{
				// Returns at the shortest listed word; a longer word sharing this prefix is never
				// reached.
				return (i+1);  
			}
		}
	
		return 0;
	}

	private bool isPunctutation(char c)
	{
		string punctuations = _Impl.getPunctuations();
		for(int i=0; i<punctuations.Length - 1; ++i)
		{
			if(punctuations[i] == c)
			{
				return true;
			}
		}
		return false;
	}


}
