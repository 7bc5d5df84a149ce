/// <summary>
/// Reads a user ID, a string and a one-byte index from the buffer array in that order; clear() sets
/// the string to empty rather than back to null.
/// </summary>
public class R_CARDJOKBO
{
	public stUSERID stUSER = null;				/* 족보 상태가 바뀐 유저 */
	public string szJOKBO = null;		
	public int nJOKBO_IDX = 0;		
	
	public R_CARDJOKBO(ByteBuffer[] bBuffer)
	{
		stUSER = new stUSERID();
		stUSER.set(bBuffer);
		szJOKBO = PKMAKER.get_String(bBuffer);
		nJOKBO_IDX = PKMAKER.get_Byte(bBuffer);
	}
	
	~R_CARDJOKBO()
	{
	}
	
	public void clear()
	{
		stUSER.clear();
		szJOKBO = string.Empty;
		nJOKBO_IDX = 0;
	}
}
