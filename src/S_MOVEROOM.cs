/// <summary>
/// Sends a packet with an empty body; clear() has nothing to reset.
/// </summary>
public class S_MOVEROOM
{
	public S_MOVEROOM()
	{
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();

        GameSocket.WritePacket(3546, bw.array(), bw._nAddPos);
	}
	
	~S_MOVEROOM()
	{
	}
	
	public void clear()
	{
	}
}
