/// <summary>
/// send() writes a single ID string into the buffer and passes it to GameSocket.WritePacket.
/// </summary>
public class S_SESSIONINVITE
{
	public string szID = string.Empty;
	
	public S_SESSIONINVITE()
	{
		szID = string.Empty;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_String( bw, szID );

        GameSocket.WritePacket(3511, bw.array(), bw._nAddPos);
	}
	
	~S_SESSIONINVITE()
	{
	}
	
	public void clear()
	{
		szID = string.Empty;
	}
}
