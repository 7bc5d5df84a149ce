/// <summary>
/// Holds the single string read from the buffer array; clear() resets it to empty.
/// </summary>
public class R_CHEAT_ERROR
{
	public string szResult = string.Empty;
	
	public R_CHEAT_ERROR(ByteBuffer[] bBuffer)
	{
		szResult = PKMAKER.get_String(bBuffer);
	}
	
	~R_CHEAT_ERROR()
	{
	}
	
	public void clear()
	{
		szResult = string.Empty;
	}
}
