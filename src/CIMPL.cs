public class CIMPL 
{
	private const string s_Punctuations = "`~!@#$%^&*()-_=+\\|[{]};:'\",<.>/?";

	/// <summary>
	/// The root is never a leaf, so a word always has at least one character.
	/// </summary>
	public CSlangNode nodeRoot;		//단어 사전 시작 노드. 루트 노드는 CSlangNode::isLeafNode()가 false이다. 이는 단어가 최소한 하나의 문자를 포함하기 때문이다.

	public CIMPL()
	{
		this.nodeRoot = new CSlangNode();			
	}

	public string getPunctuations()
	{
		return s_Punctuations;
	}

}
