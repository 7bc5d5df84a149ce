/// <summary>
/// Holds the single string read from the buffer array; clear() resets it to empty.
/// </summary>
public class R_SESSIONINVITEERROR
{
	public string szERRMSG = null;
	
	public R_SESSIONINVITEERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	
	~R_SESSIONINVITEERROR()
	{
	}
	
	public void clear()
	{
		szERRMSG = string.Empty;
	}
}
