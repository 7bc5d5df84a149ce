using System.Collections.Generic;

/// <summary>
/// Trie node keyed by the low byte of a character. Each path from the root spells one filtered
/// word.
/// </summary>
public class CSlangNode : Dictionary <System.UInt32, CSlangNode> 
{
	private bool _bLeafNode;	//: 리프 노드인 경우

	public CSlangNode()
	{
		this._bLeafNode = false;
	}
		
	/// <summary>
	/// Returns null when there is no child for idx, and never adds one.
	/// </summary>
	public CSlangNode findChild(System.UInt32 idx)
	{
		if(this.ContainsKey(idx) == false)
		{
			return null;
		}
		
		CSlangNode pNode = null;
		this.TryGetValue(idx, out pNode);
		
		return pNode;		
	}

	//idx에 해당하는 자식 노드를 하나 추가한다. idx에 해당하는 자식이 이미 존재하는 경우 기존 자식 노드가 리턴된다.
	public CSlangNode addChild(System.UInt32 idx)
	{		
		if(this.ContainsKey(idx) == false)
		{
			this.Add(idx, new CSlangNode());
		}
				
		CSlangNode pNode = null;
		this.TryGetValue(idx, out pNode);
		
		return pNode;		
	}
	
	//리프 노드인지를 검사한다. 이 노드가 리프 노드인 경우에만 필터링 되는 단어가 입력된다.
	public bool	isLeafNode()
	{
		return _bLeafNode;
	}

	//리프 노드인지를 설정한다.
	public void	setLeafNode(bool value)
	{
		this._bLeafNode = value;
	}	
}
