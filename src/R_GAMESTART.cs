/*
 * Decodes the game-start message. It reads a step byte, two 32-bit times, a stUSERID, three 64-bit
 * amounts and a stCHANGE_INFO, followed by count-prefixed lists of stUSERBET, stDIVIDCARD and
 * stCARDINFO. clear() zeroes the scalars, clears each element of the first two lists before
 * emptying them, and empties the third list.
 */
using System.Collections.Generic;

public class R_GAMESTART
{
	public int nSTEP = 0;							/* 단계 */
	public int nTIME = 0;							/* 단계별 제한시간 */
	public int nTIME_ALL = 0;							/* 해당유저 제한시간 */
	public stUSERID stSUN = null;							/* 선 : 레파토리카드 보유자 */
	public long nANTE = 0;							/* 앤티 머니 */
	public long nTOTAL = 0;							/* 총 금액 */
	public long nBET = 0;							/* 호출 금액 */
	public stCHANGE_INFO stCARD_CNT = null;						/* 카드 개수 */
	public List<stUSERBET> lBET = null;					/* 각 유저의 호출 정보 */
	public List<stDIVIDCARD> lDIVIDUSERCARD = null;			/* 유저 카드 정보 */
	public List<stCARDINFO> lCandidateCard = null;			/* 패 교환 후보 카드 리스트 */
	
	public R_GAMESTART(ByteBuffer[] bBuffer)
	{
		int nCNT = 0;
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTIME = PKMAKER.get_Int32(bBuffer);
		nTIME_ALL = PKMAKER.get_Int32(bBuffer);
		stSUN = new stUSERID();
		stSUN.set(bBuffer);
		// These three amounts are read as 64-bit values and kept as long, so their wire order must
		// not change.
		nANTE = PKMAKER.get_Int64(bBuffer);
		nTOTAL = PKMAKER.get_Int64(bBuffer);
		nBET = PKMAKER.get_Int64(bBuffer);
		stCARD_CNT = new stCHANGE_INFO();
		stCARD_CNT.set(bBuffer);
		nCNT = 0;
		
		lBET = new List<stUSERBET>();
		// Each list starts with its own 32-bit count, read just before its elements. A count of 3
		// makes the loop read three stUSERBET records, and a count of zero or below leaves the
		// list empty.
		nCNT = PKMAKER.get_Int32(bBuffer);
		for ( int i = 0; i < nCNT; i++ )
		{
			stUSERBET singleitem = new stUSERBET();
			singleitem.set(bBuffer);
			lBET.Add( singleitem );
		}
		nCNT = 0;
		
		lDIVIDUSERCARD = new List<stDIVIDCARD>();
		nCNT = PKMAKER.get_Int32(bBuffer);
		for ( int i = 0; i < nCNT; i++ )
		{
			stDIVIDCARD singleitem = new stDIVIDCARD();
			singleitem.set(bBuffer);
			lDIVIDUSERCARD.Add( singleitem );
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
	
	~R_GAMESTART()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
		nTIME = 0;
		nTIME_ALL = 0;
		stSUN.clear();
		nANTE = 0;
		nTOTAL = 0;
		nBET = 0;
		stCARD_CNT.clear();
		
		for ( int i = 0; i < lBET.Count; i++ )
		{
			lBET[i].clear();
		}
		lBET.Clear();
		
		for ( int i = 0; i < lDIVIDUSERCARD.Count; i++ )
		{
			lDIVIDUSERCARD[i].clear();
		}
		lDIVIDUSERCARD.Clear();
		
		lCandidateCard.Clear();
	}
}
