/// <summary>
/// send() writes an ID string and then the index as one byte, the same layout R_EMOTICONSEND reads.
/// </summary>
public class S_EMOTICONSEND
{
	public string szID = string.Empty;				/* EmoticonSend 메시지 유저 */
	public int nEINDEX = 0;			/* 이모티콘 인덱스 */
	
	public S_EMOTICONSEND()
	{
		szID = string.Empty;
		nEINDEX = 0;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_String( bw, szID );
		PKMAKER.make_Byte( bw, nEINDEX );

        GameSocket.WritePacket(3548, bw.array(), bw._nAddPos);
	}
	
	~S_EMOTICONSEND()
	{
	}
	
	public void clear()
	{
		szID = string.Empty;
		nEINDEX = 0;
	}
}
