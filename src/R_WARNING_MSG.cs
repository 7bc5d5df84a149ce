/// <summary>
/// Holds the single string read from the buffer array; clear() resets it to empty.
/// </summary>
public class R_WARNING_MSG
{
	public string szMSG = string.Empty;
	
	public R_WARNING_MSG(ByteBuffer[] bBuffer)
	{
		szMSG = PKMAKER.get_String(bBuffer);
	}
	
	~R_WARNING_MSG()
	{
	}
	
	public void clear()
	{
		szMSG = string.Empty;
	}
}
