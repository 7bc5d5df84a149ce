/// <summary>
/// send() writes the user ID first, then the step and bet-state bytes. The order differs from
/// S_CARDOPEN, which puts the step before the user.
/// </summary>
public class S_USERBATTING
{
	public stUSERID stUSER = null;				/* 해당 유저 ID */
	public int nSTEP = 0;				/* 단계 */
	public int nBETSTAT = 0;			/* BATTING 상태  0:PASS 1:CALL 2:FOLD*/
	
	public S_USERBATTING()
	{
		stUSER = new stUSERID();
		nSTEP = 0;
		nBETSTAT = 0;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		stUSER.get(bw);
		PKMAKER.make_Byte( bw, nSTEP );
		PKMAKER.make_Byte( bw, nBETSTAT );

        GameSocket.WritePacket(3527, bw.array(), bw._nAddPos);
	}
	
	~S_USERBATTING()
	{
	}
	
	public void clear()
	{
		stUSER.clear();
		nSTEP = 0;
		nBETSTAT = 0;
	}
}
