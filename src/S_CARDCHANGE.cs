/*
 * send() writes a step byte, the user ID, then a 32-bit count and each stCARDINFO in list order,
 * and passes the buffer to GameSocket.WritePacket.
 */
using System.Collections.Generic;

public class S_CARDCHANGE
{
	public int nSTEP = 0;			/* 단계 */
	public stUSERID stUSER = null;			/* 포커 선수 */
	public List<stCARDINFO> lCHANGECARD = null;	/* 패 교환 카드 정보 */
	
	public S_CARDCHANGE()
	{
		nSTEP = 0;
		stUSER = new stUSERID();
		lCHANGECARD = new List<stCARDINFO>();
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_Byte( bw, nSTEP );
		stUSER.get(bw);

		// An empty list still writes a zero count.
		int nCNT = lCHANGECARD.Count;
		PKMAKER.make_Int32( bw, nCNT );
		for(int i = 0; i< nCNT; i++)
		{
			lCHANGECARD[i].get(bw);
		}

        GameSocket.WritePacket(3529, bw.array(), bw._nAddPos);
	}
	
	~S_CARDCHANGE()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
		stUSER.clear();
		for ( int i = 0; i < lCHANGECARD.Count; i++ )
		{
			lCHANGECARD[i].clear();
		}
		lCHANGECARD.Clear();
	}
}
