/// <summary>
/// Reads a step as one byte and a time as a 32-bit integer, in that order.
/// </summary>
public class R_GAMESYNC
{
	public int nSTEP = 0;			/* 단계 */
	public int nTIME = 0;			/* 단계별 제한 시간 */
	
	public R_GAMESYNC(ByteBuffer[] bBuffer)
	{
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTIME = PKMAKER.get_Int32(bBuffer);
	}
	
	~R_GAMESYNC()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
		nTIME = 0;
	}
}
