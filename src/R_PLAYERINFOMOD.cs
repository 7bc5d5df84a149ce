/// <summary>
/// Wraps one stSESSIONUSERINFO decoded from the buffer array; clear() leaves it untouched.
/// </summary>
public class R_PLAYERINFOMOD
{
	public stSESSIONUSERINFO stUSER = null;
	
	public R_PLAYERINFOMOD(ByteBuffer[] bBuffer)
	{
		stUSER = new stSESSIONUSERINFO();
		stUSER.set(bBuffer);
	}
	
	~R_PLAYERINFOMOD()
	{
	}
	
	public void clear()
	{
	}
}
