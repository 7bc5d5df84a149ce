/// <summary>
/// Sends an empty-bodied packet and holds no state.
/// </summary>
public class S_REFRESH_ROOMLIST
{
	public S_REFRESH_ROOMLIST()
	{
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();

        GameSocket.WritePacket(3026, bw.array(), bw._nAddPos);
	}
	public void clear()
	{
	}
}
