/// <summary>
/// Reads two ID strings and then a 32-bit index from the buffer array, in that fixed order; clear()
/// resets them to empty and zero.
/// </summary>
public class R_ACTIVECONSEND
{
	public string szID = string.Empty;
	public string szToID = string.Empty;
	public int nEINDEX = 0;
	
	public R_ACTIVECONSEND(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		szToID = PKMAKER.get_String(bBuffer);
		nEINDEX = PKMAKER.get_Int32(bBuffer);
	}
	
	~R_ACTIVECONSEND()
	{
	}
	
	public void clear()
	{
		szID = string.Empty;
		szToID = string.Empty;
		nEINDEX = 0;
	}
}
