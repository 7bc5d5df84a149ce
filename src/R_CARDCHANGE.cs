/*
 * Decodes a card-exchange message. It reads a step byte, a 32-bit time, a user ID and a
 * stCHANGE_INFO, then three count-prefixed stCARDINFO lists back to back from the same buffer
 * array.
 */
using System.Collections.Generic;

public class R_CARDCHANGE
{
	public int nSTEP = 0;					/* 단계 */
	public int nTIME = 0;					/* 해당 유저 제한 시간*/
	public stUSERID stUSER = null;					/* 해당 유저 ID */
	public stCHANGE_INFO stCARD_CNT = null;				/* 패 교환 카드수 */
	public List<stCARDINFO> lFROM = null;				/* 교환될 카드 정보 */
	public List<stCARDINFO> lTO = null;				/* 교환할 카드 정보 */
	public List<stCARDINFO> lCandidateCard = null;				/* 패 교환 후보 카드 리스트 */	
	
	public R_CARDCHANGE(ByteBuffer[] bBuffer)
	{
		int nCNT = 0;
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTIME = PKMAKER.get_Int32(bBuffer);
		stUSER = new stUSERID();
		stUSER.set(bBuffer);
		stCARD_CNT = new stCHANGE_INFO();
		stCARD_CNT.set(bBuffer);
		nCNT = 0;

		lFROM = new List<stCARDINFO>();
		// Each list has its own 32-bit count just before its elements. A zero or negative count
		// leaves that list empty, and the next count is read straight after. With counts 2, 1 and
		// 0, the three lists hold 2, 1 and 0 cards.
		nCNT = PKMAKER.get_Int32(bBuffer);
		for ( int i = 0; i < nCNT; i++ )
		{
			stCARDINFO singleitem = new stCARDINFO();
			singleitem.set(bBuffer);
			lFROM.Add( singleitem );
		}
		nCNT = 0;
		
		lTO = new List<stCARDINFO>();
		nCNT = PKMAKER.get_Int32(bBuffer);
		for ( int i = 0; i < nCNT; i++ )
		{
			stCARDINFO singleitem = new stCARDINFO();
			singleitem.set(bBuffer);
			lTO.Add( singleitem );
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
	
	~R_CARDCHANGE()
	{
	}
	
	public void clear()
	{
		nSTEP = 0;
		nTIME = 0;
		stUSER.clear();
		stCARD_CNT.clear();
		lTO.Clear();
		
		lCandidateCard.Clear();
	}
}
