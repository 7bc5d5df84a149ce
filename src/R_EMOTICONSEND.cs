/// <summary>
/// Reads an ID string and a one-byte index, whereas R_ACTIVECONSEND reads its index as 32 bits.
/// </summary>
public class R_EMOTICONSEND
{
	public string szID = string.Empty;		/* EmoticonSend 메시지 받을 유저 */
	public int nEINDEX = 0;	/* 이모티콘 인덱스 */
	
	public R_EMOTICONSEND(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		nEINDEX = PKMAKER.get_Byte(bBuffer);
	}
	
	~R_EMOTICONSEND()
	{
	}
	
	public void clear()
	{
		szID = string.Empty;
		nEINDEX = 0;
	}
}
