/// <summary>
/// Decodes a user ID, then a step byte, a 32-bit time and a stCHANGE_INFO. The user comes before
/// the step here, so this read order must stay matched to the sender.
/// </summary>
public class R_CARDCHANGEPASS
{
	public stUSERID stTURN = null;					/* PASS 받을 유저 */
	public int nSTEP = 0;					/* 단계 */
	public int nTIME = 0;					/* 해당 유저 */
	public stCHANGE_INFO stCARD_CNT = null;					/* 교환된 카드 개수  */
	
	public R_CARDCHANGEPASS(ByteBuffer[] bBuffer)
	{
		stTURN = new stUSERID();
		stTURN.set(bBuffer);
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTIME = PKMAKER.get_Int32(bBuffer);
		stCARD_CNT = new stCHANGE_INFO();
		stCARD_CNT.set(bBuffer);
	}
	
	~R_CARDCHANGEPASS()
	{
	}
	
	public void clear()
	{
		stTURN.clear();
		nSTEP = 0;
		nTIME = 0;
		stCARD_CNT.clear();
	}
}
