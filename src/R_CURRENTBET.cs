/// <summary>
/// The current bettor's turn; the field comment gives nAUTOBET 0 for the fixed-amount bet and 1 for
/// the minimum bet.
/// </summary>
public class R_CURRENTBET
{
	public int nSTEP = 0;			/* 단계 */
	public int nTIME = 0;			/* 해당 유저 제한시간 */
	public int nAUTOBET = 0;		/* AUTO BET 여부 0:만원 배팅여부 1:최소금액 배팅여부 */
	public stUSERID stSUN = null;			/* 선 */
	public stBETINFO stCURRENT = null;			/* 호출할 금액 */
	
	public R_CURRENTBET(ByteBuffer[] bBuffer)
	{
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTIME = PKMAKER.get_Int32(bBuffer);
		nAUTOBET = PKMAKER.get_Byte(bBuffer);
		stSUN = new stUSERID();
		stSUN.set(bBuffer);
		stCURRENT = new stBETINFO();
		stCURRENT.set(bBuffer);
	}
	
	~R_CURRENTBET()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
		nTIME = 0;
		nAUTOBET = 0;
		stSUN.clear();
		stCURRENT.clear();
	}
}
