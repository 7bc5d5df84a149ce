/// <summary>
/// Sends one string, written with make_String, in the packet passed to GameSocket.WritePacket.
/// </summary>
public class S_CHEAT
{
	public string szCheat;
	
	public S_CHEAT()
	{
		szCheat = string.Empty;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_String( bw, szCheat );

        GameSocket.WritePacket(3554, bw.array(), bw._nAddPos);
	}
	
	public void clear()
	{
		szCheat = string.Empty;
	}

}
