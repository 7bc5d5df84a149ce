/// <summary>
/// Decodes a step byte, then a stUSERID and a stALL_USER_CARD, each reading its own fields from the
/// same buffer array in turn.
/// </summary>
public class R_BATTINGSTART
{
	public int nSTEP = 0;					/* 단계 */
	public stUSERID stSUN = null;					/* 선  */
	public stALL_USER_CARD stCARDDATA = null;			/* 유저 카드 정보 */	
	
	public R_BATTINGSTART(ByteBuffer[] bBuffer)
	{
		nSTEP = PKMAKER.get_Byte(bBuffer);
		stSUN = new stUSERID();
		stSUN.set(bBuffer);
		stCARDDATA = new stALL_USER_CARD();
		stCARDDATA.set(bBuffer);
	}
	
	~R_BATTINGSTART()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
		stSUN.clear();
		stCARDDATA.clear();
	}
}
