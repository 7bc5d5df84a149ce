/// <summary>
/// Echo of a betting action together with the calling user's bet state.
/// </summary>
public class R_USERBATTING
{
	public stUSERID stUSER = null;			/* 수신 받을 유저 ID */
	public int nSTEP = 0;			/* 단계 */
	public int nBETSTAT = 0;		/* BATTING 상태  0:PASS 1:CALL 2:FOLD */
	public stUSERBET stCURRENT = null;		/* CALL을 누른 유저의 상태 */
	
	public R_USERBATTING(ByteBuffer[] bBuffer)
	{
		stUSER = new stUSERID();
		stUSER.set(bBuffer);
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nBETSTAT = PKMAKER.get_Byte(bBuffer);
		stCURRENT = new stUSERBET();
		stCURRENT.set(bBuffer);
	}
	
	~R_USERBATTING()
	{
	}
	
	public void clear()
	{
		stUSER.clear();
		nSTEP = 0;
		nBETSTAT = 0;
		stCURRENT.clear();
	}
}
