/// <summary>
/// Holds two ID strings and an index to send. send() writes them as string, string, 32-bit int, the
/// same layout R_ACTIVECONSEND reads back, and hands the buffer to GameSocket.WritePacket.
/// </summary>
public class S_ACTIVECONSEND
{
	public string szID = string.Empty;
	public string szToID = string.Empty;
	public int nEINDEX = 0;
	
	
	public S_ACTIVECONSEND()
	{
		szID = string.Empty;
		szToID = string.Empty;
		nEINDEX = 0;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_String( bw, szID );
		PKMAKER.make_String( bw, szToID );
		PKMAKER.make_Int32( bw, nEINDEX );
		

        GameSocket.WritePacket(3556, bw.array(), bw._nAddPos);
	}
	
	~S_ACTIVECONSEND()
	{
	}
	
	public void clear()
	{
		szID = string.Empty;
		szToID = string.Empty;
		nEINDEX = 0;
	}
}
