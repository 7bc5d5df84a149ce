/// <summary>
/// Holds one 32-bit time read from the buffer array; clear() zeroes it.
/// </summary>
public class R_STARTDELAY
{
	public int nTIME = 0;						/* 게임 시작 딜레이 시간 */
	
	public R_STARTDELAY(ByteBuffer[] bBuffer)
	{
		nTIME = PKMAKER.get_Int32(bBuffer);
	}
	
	~R_STARTDELAY()
	{
	}
	
	public void clear()
	{
		nTIME = 0;
	}
}
