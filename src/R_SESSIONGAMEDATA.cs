/// <summary>
/// Holds a raw byte array read from the buffer array; clear() drops it back to null.
/// </summary>
public class R_SESSIONGAMEDATA
{
	public byte[] szDATA = null;
	
	public R_SESSIONGAMEDATA(ByteBuffer[] bBuffer)
	{
		szDATA = PKMAKER.get_ByteArray(bBuffer);
	}
	
	~R_SESSIONGAMEDATA()
	{
	}
	
	public void clear()
	{
		szDATA = null;
	}
}
