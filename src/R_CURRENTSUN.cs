/// <summary>
/// Wraps a single stUSERID read from the buffer array and reset by clear().
/// </summary>
public class R_CURRENTSUN
{
	public stUSERID stSUN = null;			/* 선 */
	
	public R_CURRENTSUN(ByteBuffer[] bBuffer)
	{
		stSUN = new stUSERID();
		stSUN.set(bBuffer);
	}
	
	~R_CURRENTSUN()
	{
	}
	
	public void clear()
	{
		stSUN.clear();
	}
}
