/// <summary>
/// Decodes a step byte, a 32-bit time and two stUSERID records in sequence. The layout is the same
/// as R_CURRENTISOPEN, but the two are separate types.
/// </summary>
public class R_CURRENTCHANGE
{
	public int nSTEP = 0;		/* 단계 */
	public int nTIME = 0;		/* 단계별 제한시간 */
	public stUSERID stSUN = null;		/* 선 */
	public stUSERID stTURN = null;		/* 패 교환중인 유저 */
	
	public R_CURRENTCHANGE(ByteBuffer[] bBuffer)
	{
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTIME = PKMAKER.get_Int32(bBuffer);
		stSUN = new stUSERID();
		stSUN.set(bBuffer);
		stTURN = new stUSERID();
		stTURN.set(bBuffer);
	}
	
	~R_CURRENTCHANGE()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
		nTIME = 0;
		stSUN.clear();
		stTURN.clear();
	}
}
