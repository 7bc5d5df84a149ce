/// <summary>
/// Holds the single string read from the buffer array; clear() resets it to empty.
/// </summary>
public class R_SESSIONALLMESSAGE
{
	public string szERRMSG = null;
	
	public R_SESSIONALLMESSAGE(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	
	~R_SESSIONALLMESSAGE()
	{
	}
	
	public void clear()
	{
		szERRMSG = string.Empty;
	}
}
