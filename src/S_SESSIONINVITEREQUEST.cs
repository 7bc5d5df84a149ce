/// <summary>
/// Sends an empty-bodied packet; the class holds no fields to reset.
/// </summary>
public class S_SESSIONINVITEREQUEST
{
	public S_SESSIONINVITEREQUEST()
	{
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();

        GameSocket.WritePacket(3509, bw.array(), bw._nAddPos);
	}
	
	~S_SESSIONINVITEREQUEST()
	{
	}
	
	public void clear()
	{
	}
}
