/*
 * Decodes a step byte, a 32-bit time and a one-byte count, then a count-prefixed list of
 * stRESULT_INFO, and last a flag byte.
 */
using System.Collections.Generic;

public class R_RESULT
{
	public int nSTEP = 0;			/* 단계 */
	public int nTIME = 0;			/* 단계별 제한 시간 */
	public int nLIVECNT = 0;		/* 결과확인  */
	public List<stRESULT_INFO> lRESULT = null;		/* 각 유저의 결과 정보  */
	public int byIsJackpot = 0;
	
	public R_RESULT(ByteBuffer[] bBuffer)
	{
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTIME = PKMAKER.get_Int32(bBuffer);
		nLIVECNT = PKMAKER.get_Byte(bBuffer);
	
		int nCNT = 0;
		lRESULT = new List<stRESULT_INFO>();
		nCNT = PKMAKER.get_Int32(bBuffer);
		for ( int i = 0; i < nCNT; i++ )
		{
			stRESULT_INFO singleitem = new stRESULT_INFO();
			singleitem.set(bBuffer);
			lRESULT.Add( singleitem );
		}

		// This byte is read only after the whole list, so it depends on each stRESULT_INFO.set
		// consuming exactly its own bytes.
		byIsJackpot = PKMAKER.get_Byte(bBuffer);

	}
}
