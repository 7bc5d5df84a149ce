/// <summary>
/// Sends a packet with an empty body; it carries no fields.
/// </summary>
public class S_GAMESTART
{
	public S_GAMESTART()
	{
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();

        GameSocket.WritePacket(3522, bw.array(), bw._nAddPos);
	}
	
	~S_GAMESTART()
	{
	}
	
	public void clear()
	{
	}
}
