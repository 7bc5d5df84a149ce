/// <summary>
/// Result of an open choice, carrying the cards that were shown.
/// </summary>
public class R_CARDOPEN
{
	public stUSERID stUSER = null;			/* CARD를 DIE시키거나 FOLD시키 유저 */
	public int nTIME = 0;			/* 해당 유저 제한 시간   */
	public int nISOPEN = 0;		/* CARD OPEN 0:DIE 1:FOLD */
	public stDIVIDCARD stCARD = null;			/* DIE시키거나 FOLD시킨 카드 정보  */
	
	public R_CARDOPEN(ByteBuffer[] bBuffer)
	{
		stUSER = new stUSERID();
		stUSER.set(bBuffer);
		nTIME = PKMAKER.get_Int32(bBuffer);
		nISOPEN = PKMAKER.get_Byte(bBuffer);
		stCARD = new stDIVIDCARD();
		stCARD.set(bBuffer);
	}
	
	~R_CARDOPEN()
	{
	}
	
	public void clear()
	{
		stUSER.clear();
		nTIME = 0;
		nISOPEN = 0;
		stCARD.clear();
	}
}
