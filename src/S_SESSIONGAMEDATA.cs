/// <summary>
/// send() writes the byte array with make_ByteArray; the field starts as null and clear() sets it
/// back to null.
/// </summary>
public class S_SESSIONGAMEDATA
{
	public byte[] szDATA = null;
	
	public S_SESSIONGAMEDATA()
	{
		szDATA = null;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_ByteArray( bw, szDATA );

        GameSocket.WritePacket(3513, bw.array(), bw._nAddPos);
	}
	
	~S_SESSIONGAMEDATA()
	{
	}
	
	public void clear()
	{
		szDATA = null;
	}
}
