/*
 * Decodes a state snapshot. It reads a step byte, a stUSERID, three 64-bit amounts, a flag byte
 * and a second stUSERID, then a count-prefixed stUSERSTATE list and a count-prefixed stCARDINFO
 * list. clear() resets the scalars and both user IDs, and clears each stUSERSTATE before emptying
 * that list.
 */
using System.Collections.Generic;

public class R_USERGAMESTATE
{
	public int nSTEP = 0;			/* 단계 */
	public stUSERID stSUN = null;			/* 선 */
	public long nANTE=0;			/* 앤티 머니  */
	public long nTOTAL=0;			/* 총 금액  */
	public long nBET=0;			/* 호출금액  */
	public int nCHECK= 0;			/* 체크 가능한지 여부 */
	public stUSERID stCURRENTBET = null;		/* 현재 콜을  누른 유저 */
	public List<stUSERSTATE> lBET = null;		/* 각 유저의 호출 정보 */	
	public List<stCARDINFO> lCandidateCard = null;			/* 패 교환 후보 카드 리스트 */
	
	public R_USERGAMESTATE(ByteBuffer[] bBuffer)
	{
		int nCNT = 0;
		nSTEP = PKMAKER.get_Byte(bBuffer);
		stSUN = new stUSERID();
		stSUN.set(bBuffer);
		nANTE = PKMAKER.get_Int64(bBuffer);
		nTOTAL = PKMAKER.get_Int64(bBuffer);
		nBET = PKMAKER.get_Int64(bBuffer);
		nCHECK = PKMAKER.get_Byte(bBuffer);
		stCURRENTBET = new stUSERID();
		stCURRENTBET.set(bBuffer);
		nCNT = 0;
		
		lBET = new List<stUSERSTATE>();
		// Unlike R_GAMESTART, the per-user entries here are stUSERSTATE records. Each count is
		// read fresh, so nCNT carries nothing over from the previous list; counts of 2 and 1 give
		// two lBET entries and one candidate card.
		nCNT = PKMAKER.get_Int32(bBuffer);
		for ( int i = 0; i < nCNT; i++ )
		{
			stUSERSTATE singleitem = new stUSERSTATE();
			singleitem.set(bBuffer);
			lBET.Add( singleitem );
		}

		lCandidateCard = new List<stCARDINFO>();
		nCNT = PKMAKER.get_Int32(bBuffer);
		for ( int i = 0; i < nCNT; i++ )
		{
			stCARDINFO singleitem = new stCARDINFO();
			singleitem.set(bBuffer);
			lCandidateCard.Add( singleitem );
		}
	}
	
	~R_USERGAMESTATE()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
		stSUN.clear();
		nANTE = 0;
		nTOTAL = 0;
		nBET = 0;
		nCHECK = 0;
		stCURRENTBET.clear();
		
		for ( int i = 0; i < lBET.Count; i++ )
		{
			lBET[i].clear();
		}
		lBET.Clear();
	}
}
