/// <summary>
/// send() writes the type as one byte and then the ID string; the constructor and clear() both
/// reset them to zero and empty.
/// </summary>
public class S_WARNING_KICKOUT
{
	public int nTYPE = 0;			/* 경고 0, 강제 퇴장 1, 강제종료 2 */
	public string szID = string.Empty;				/* 대상 ID */
	
	public S_WARNING_KICKOUT()
	{
		nTYPE = 0;
		szID = string.Empty;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_Byte( bw, nTYPE );
		PKMAKER.make_String( bw, szID );

        GameSocket.WritePacket(3552, bw.array(), bw._nAddPos);
	}
	
	~S_WARNING_KICKOUT()
	{
	}
	
	public void clear()
	{
		nTYPE = 0;
		szID = string.Empty;
	}
}
