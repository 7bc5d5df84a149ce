/// <summary>
/// send() writes only the step, as one byte, before handing the buffer to GameSocket.WritePacket.
/// </summary>
public class S_GAMESYNC
{
	public int nSTEP = 0;			/* 단계 */
	
	public S_GAMESYNC()
	{
		nSTEP = 0;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_Byte( bw, nSTEP );

        GameSocket.WritePacket(3536, bw.array(), bw._nAddPos);
	}
	
	~S_GAMESYNC()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
	}
}
