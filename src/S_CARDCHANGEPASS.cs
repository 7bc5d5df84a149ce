/// <summary>
/// send() writes the user ID before the step byte, the same order R_CARDCHANGEPASS reads its first
/// two fields.
/// </summary>
public class S_CARDCHANGEPASS
{
	public stUSERID stTURN = null;			/* 패스한 유저 */
	public int nSTEP = 0;			/* 단계 */
	
	public S_CARDCHANGEPASS()
	{
		stTURN = new stUSERID();
		nSTEP = 0;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		stTURN.get(bw);
		PKMAKER.make_Byte( bw, nSTEP );

        GameSocket.WritePacket(3531, bw.array(), bw._nAddPos);
	}
	
	~S_CARDCHANGEPASS()
	{
	}
	
	public void clear()
	{
		stTURN.clear();
		nSTEP = 0;
	}
}
