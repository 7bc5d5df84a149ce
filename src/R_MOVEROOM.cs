/// <summary>
/// Holds one string read from the buffer array; clear() empties it.
/// </summary>
public class R_MOVEROOM
{
	public string szMSG = null;	//에러 메시지
	
	public R_MOVEROOM(ByteBuffer[] bBuffer)
	{
		szMSG = PKMAKER.get_String(bBuffer);
	}
	
	~R_MOVEROOM()
	{
	}
	
	public void clear()
	{
		szMSG = string.Empty;
	}
}
