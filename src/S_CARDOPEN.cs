/// <summary>
/// send() writes a step byte, the user ID and a one-byte open flag in that order. The constructor
/// creates the stUSERID, so send() and clear() can use it straight away.
/// </summary>
public class S_CARDOPEN
{
	public int nSTEP = 0;			/* 단계 */
	public stUSERID stUSER = null;			/* 카드 선택한 유저 */
	public int nISOPEN = 0;		/* CARD OPEN 다이 여부 0:DIE 1:FOLD */
	
	public S_CARDOPEN()
	{
		nSTEP = 0;
		stUSER = new stUSERID();
		nISOPEN = 0;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_Byte( bw, nSTEP );
		stUSER.get(bw);
		PKMAKER.make_Byte( bw, nISOPEN );

        GameSocket.WritePacket(3534, bw.array(), bw._nAddPos);
	}
	
	~S_CARDOPEN()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
		stUSER.clear();
		nISOPEN = 0;
	}
}
