/// <summary>
/// Holds the one string read from the buffer array; clear() sets it to empty.
/// </summary>
public class R_GAMESTARTERROR
{
	public string szMSG = null;
	
	public R_GAMESTARTERROR(ByteBuffer[] bBuffer)
	{
		szMSG = PKMAKER.get_String(bBuffer);
	}
	
	~R_GAMESTARTERROR()
	{
	}
	
	public void clear()
	{
		szMSG = string.Empty;
	}
}
