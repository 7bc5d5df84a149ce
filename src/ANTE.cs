/*
 * Keeps per-level ante tables and answers queries on them, alongside helpers for money formatting,
 * line-based text lookup, object pooling and a password-recovery input panel. ANTE groups _ANTE
 * entries into one _ANTE_MAP per level. Add creates a level's map on first use and appends entries
 * in call order, so list positions follow insertion order. Most queries come in pairs: one takes
 * an explicit level and the other uses the static channel level set through Level, returning early
 * while it is -1. Add labels each entry through Function.int_2_char, and the password panel
 * reports errors through LTEXTMSG, which loads its resource on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class  ANTE
{
	/// <summary>
	/// One ante choice: the money value, the entry range checked by check_entry, the channel range
	/// written by set_ChLevel_Limit and read by check_entry_chlevel, the multiplier tested by
	/// is_AnteX, a default flag, and the comma-formatted label of nMoney.
	/// </summary>
	public class  _ANTE 
	{
		public	int			nIDX = 0;
		public	long		nMoney = 0;
		public	long		nMIN = 0;		// minimum entry money
		public	long		nMAX = 0;		// maximum entry money
		public	long		nCH_MIN = 0;		// channel level minimum
		public	long		nCH_MAX = 0;		// channel level maximum
		public	bool		bDefault = false;
		public	int			nAnteX = 1;
		public	string		szANTE = string.Empty;
	}

	/// <summary>
	/// Entries of one level; find_Ante returns the list of the first map whose nLv equals the
	/// requested level.
	/// </summary>
	public class _ANTE_MAP
	{
		public int nLv = 0;
		public List<_ANTE>	_lANTE	= new List<_ANTE>();
	}

	/// <summary>
	/// Static, so one counter is shared by every ANTE instance; Add increments it on each call and
	/// clear resets it to 0.
	/// </summary>
	private static int _nIDX = 0;
	/// <summary>
	/// One map per level in creation order, searched linearly by find_Ante.
	/// </summary>
	private List<_ANTE_MAP> _mpANTE = new List<_ANTE_MAP>();

	public ANTE()
	{
		if (_mpANTE != null)
		{
			for (int i=0; i<_mpANTE.Count; ++i)
				_mpANTE[i]._lANTE.Clear();
			_mpANTE.Clear();
		}
	}

	/// <summary>
	/// Static, so the chosen channel level is shared by all ANTE instances; -1 means none is chosen
	/// and makes the level-less overloads return 0 or false, or return early.
	/// </summary>
	static int _nChLevel = -1;

	/// <summary>
	/// Returns the live entry list of the first map with the given level, or null when lMap is null
	/// or no level matches; changes made through the returned list change the stored table.
	/// </summary>
	public List<_ANTE>	find_Ante(List<_ANTE_MAP> lMap, int nLv)
	{
		if (lMap != null)
		{
			for (int i=0, max=lMap.Count; i<max; ++i)
				if (lMap[i].nLv == nLv)
					return lMap[i]._lANTE;
		}
		return null;
	}

	public int Level
	{
		get
		{
			return _nChLevel;
		}
		set
		{
			_nChLevel = value;
		}
	}


	/// <summary>
	/// Empties every level's list and then the map list, and resets the shared counter so
	/// auto-numbered entries added afterwards start from 1 again.
	/// </summary>
	public void clear()
	{
		if (_mpANTE != null)
		{
			for (int i=0; i<_mpANTE.Count; ++i)
				_mpANTE[i]._lANTE.Clear();
			_mpANTE.Clear();
		}

		_nIDX = 0;
	}

	/// <summary>
	/// nIDX of 0 means auto-number with the shared counter. The counter is bumped on every call,
	/// even when an explicit nIDX is given. Example after clear: Add with nIDX 0 gets 1, Add with
	/// nIDX 7 keeps 7, and the next Add with nIDX 0 gets 3.
	/// </summary>
	public void Add(int nLv, long nMoney, long nMIN, long nMAX, int nIDX, int nAnteX, bool bDef)
	{
		_nIDX++;
		if ( nIDX == 0 )
			nIDX = _nIDX;
		
		// A known level gets the entry appended, otherwise a new map is made with this entry
		// first. Duplicate money values are accepted, and lookups by money stop at the earliest
		// one.
		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			_ANTE cAnte = new _ANTE();
			cAnte.nMoney = nMoney;
			cAnte.nMIN	= nMIN;
			cAnte.nMAX	= nMAX;
			cAnte.nAnteX = nAnteX;
			cAnte.nIDX = nIDX;
			cAnte.bDefault = bDef;
			// Comma-grouped money with no plus sign, e.g. 1500000 becomes "1,500,000";
			// check_Ante_char compares against this text.
			cAnte.szANTE = Function.int_2_char(nMoney, false);

			lANTE.Add( cAnte );
		}
		else
		{
			_ANTE_MAP AnteMap = new _ANTE_MAP();
			AnteMap.nLv = nLv;

			_ANTE cAnte = new _ANTE();
			cAnte.nMoney = nMoney;
			cAnte.nMIN	= nMIN;
			cAnte.nMAX	= nMAX;
			cAnte.nAnteX = nAnteX;
			cAnte.nIDX = nIDX;
			cAnte.bDefault = bDef;
			cAnte.szANTE = Function.int_2_char(nMoney, false);

			AnteMap._lANTE.Add( cAnte );

			_mpANTE.Add(AnteMap);
		}
	}
	
	/// <summary>
	/// Zeroes both outputs before searching, so an unknown level or money yields 0 and 0; otherwise
	/// copies the range of the first entry whose money equals nMoney.
	/// </summary>
	public void getLimit(int nLv, long nMoney, ref long nMIN, ref long nMAX)
	{
		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		nMIN = 0;
		nMAX = 0;

		if (lANTE != null)
		{
			for (int i=0, max=lANTE.Count; i<max; ++i)
			{
				if (lANTE[i].nMoney == nMoney)
				{
					nMIN = lANTE[i].nMIN;
					nMAX = lANTE[i].nMAX;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Unlike the level overload, it returns before touching the outputs while no channel level is
	/// set, so the caller's values are kept.
	/// </summary>
	public void getLimit(long nMoney, ref long nMIN, ref long nMAX)
	{
		if (_nChLevel == -1)
			return;

		List<_ANTE> lANTE = find_Ante(_mpANTE, _nChLevel);
		nMIN = 0;
		nMAX = 0;

		if (lANTE != null)
		{
			for (int i=0, max=lANTE.Count; i<max; ++i)
			{
				if (lANTE[i].nMoney == nMoney)
				{
					nMIN = lANTE[i].nMIN;
					nMAX = lANTE[i].nMAX;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Returns the entry count and also writes it to nCnt; an unknown level returns 0 and leaves
	/// nCnt unchanged.
	/// </summary>
	public int get_Count(int nLv, ref int nCnt)
	{
		int		nRes = 0;

		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			nRes = lANTE.Count;
			nCnt = nRes;
		}

		return nRes;
	}

	/// <summary>
	/// Returns 0 with nCnt untouched while no channel level is set.
	/// </summary>
	public int get_Count(ref int nCnt) 
	{ 
		if (_nChLevel == -1)
			return 0;
		int		nRes = 0;

		List<_ANTE>	lANTE = find_Ante(_mpANTE, _nChLevel);
		if (lANTE != null)
		{
			nRes = lANTE.Count;
			nCnt = nRes;
		}

		return nRes; 
	}

	/// <summary>
	/// Has no -1 test of its own; find_Ante simply finds no map for -1 unless entries were added
	/// under that level.
	/// </summary>
	public int getAnteCnt()
	{
		List<_ANTE> lANTE = find_Ante(_mpANTE, _nChLevel);
		if (lANTE == null)
			return 0;
		return lANTE.Count;
	}

	/// <summary>
	/// Money of the entry at position nCnt in insertion order, or 0 for an unknown level or a
	/// position outside 0..Count-1.
	/// </summary>
	public long getAnte(int nLv, int nCnt, ref long nMoney)
	{
		long	lMoney = 0;

		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			if (nCnt >= lANTE.Count || nCnt < 0)
				return 0;

			_ANTE	cAnte = lANTE[nCnt];

			lMoney = cAnte.nMoney;
		}

		return lMoney;
	}
	/// <summary>
	/// On a valid position the money is also written to nMoney; otherwise nMoney keeps its incoming
	/// value.
	/// </summary>
	public long getAnte(int nCnt, ref long nMoney)
	{
		if (_nChLevel == -1)
			return 0;
		long	lMoney = 0;

		List<_ANTE>	lANTE = find_Ante(_mpANTE, _nChLevel);
		if (lANTE != null)
		{
			if (nCnt >= lANTE.Count || nCnt < 0)
				return 0;

			_ANTE	cAnte = lANTE[nCnt];

			lMoney = cAnte.nMoney;
			nMoney = lMoney;
		}

		return lMoney;
	}

	/// <summary>
	/// pMoney receives the entry's label only when the caller passes a non-null string; a null
	/// argument stays null while the money is still returned.
	/// </summary>
	public long getAnte_char(int nLv, int nCnt, ref string pMoney)
	{
		long	lMoney = 0;
		List<_ANTE>	lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			if (nCnt >= lANTE.Count || nCnt < 0)
				return 0;

			_ANTE	cAnte = lANTE[nCnt];

			lMoney = cAnte.nMoney;
			if (pMoney != null)
				pMoney = cAnte.szANTE;
		}

		return lMoney;
	}
	/// <summary>
	/// Channel-level form of the method above; returns 0 while no level is set.
	/// </summary>
	public long getAnte_char(int nCnt, ref string pMoney)
	{
		if (_nChLevel == -1)
			return 0;
		long	lMoney = 0;

		List<_ANTE>	lANTE = find_Ante(_mpANTE, _nChLevel);
		if (lANTE != null)
		{
			if (nCnt >= lANTE.Count || nCnt < 0)
				return 0;

			_ANTE	cAnte = lANTE[nCnt];

			lMoney = cAnte.nMoney;
			if (pMoney != null)
				pMoney = cAnte.szANTE;
		}

		return lMoney;
	}

	/// <summary>
	/// Position of the first entry whose label equals pMoney exactly; a miss or an unknown level
	/// also returns 0, the same value as a match at position 0.
	/// </summary>
	public int check_Ante_char(int nLv, ref string pMoney)
	{
		if (nLv == -1)
			return 0;
		int nIndex = 0;

		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			for (int i=0; i<lANTE.Count; ++i)
			{
				if ( lANTE[i].szANTE == pMoney )
				{
					nIndex = i;
					break;
				}
			}
		}

		return nIndex;
	}

	/// <summary>
	/// Money of the first entry flagged default at the channel level, or 0 when none is flagged or
	/// no level is set.
	/// </summary>
	public long get_Default()
	{
		if (_nChLevel == -1)
			return 0;

		long nMoney = 0;

		List<_ANTE> lANTE = find_Ante(_mpANTE, _nChLevel);
		if (lANTE != null)
		{
			for (int i=0; i<lANTE.Count; ++i)
			{
				if ( lANTE[i].bDefault == true )
					return lANTE[i].nMoney;
			}
		}

		return nMoney;
	}
	/// <summary>
	/// Same search for an explicit level; -1 returns 0.
	/// </summary>
	public long get_Default(int nLv)
	{
		if (nLv == -1)
			return 0;
		long nMoney = 0;

		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			for (int i=0; i<lANTE.Count; ++i)
			{
				if ( lANTE[i].bDefault == true )
					return lANTE[i].nMoney;
			}
		}

		return nMoney;
	}

	/// <summary>
	/// Uses the first entry whose money equals nAnte; a bound equal to 1 counts as open. Both
	/// bounds real: nMIN &lt;= nMoney &lt; nMAX, so 1000..5000 accepts 1000 and 4999 but not 5000.
	/// Only nMIN 1: nMoney &lt; nMAX. Only nMAX 1: nMoney &gt;= nMIN. Both 1: any amount passes. No
	/// matching ante gives false.
	/// </summary>
	public bool check_entry(int nLv, long nMoney, long nAnte)
	{
		bool	bRes = false;
		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			for (int i=0; i<lANTE.Count; ++i)
			{
				_ANTE	cAnte = lANTE[i];

				if ( nAnte == cAnte.nMoney)
				{
					if ( cAnte.nMIN != 1 && cAnte.nMAX != 1 )	// MIN Return
					{
						if ( nMoney >= cAnte.nMIN && nMoney < cAnte.nMAX)
							bRes = true;
					}
					else
					{
						if ( cAnte.nMIN == 1 && cAnte.nMAX == 1)
							bRes = true;
						else if ( cAnte.nMIN == 1 && nMoney < cAnte.nMAX)
							bRes = true;
						else if ( nMoney >= cAnte.nMIN && cAnte.nMAX == 1)
							bRes = true;
					}
					// Only the first entry with this money is tested, even when it fails.
					break;
				}
			}
		}

		return bRes;
	}
	/// <summary>
	/// Same range rule against the channel level's entries; false while no level is set.
	/// </summary>
	public bool check_entry(long nMoney, long nAnte)
	{
		if (_nChLevel == -1)
			return false;

		bool	bRes = false;

		List<_ANTE> lANTE = find_Ante(_mpANTE, _nChLevel);
		if (lANTE != null)
		{
			for (int i=0; i<lANTE.Count; ++i)
			{
				_ANTE	cAnte = lANTE[i];

				if ( nAnte == cAnte.nMoney)
				{
					if ( cAnte.nMIN != 1 && cAnte.nMAX != 1 )	// MIN Return
					{
						if ( nMoney >= cAnte.nMIN && nMoney < cAnte.nMAX)
							bRes = true;
					}
					else
					{
						if ( cAnte.nMIN == 1 && cAnte.nMAX == 1)
							bRes = true;
						else if ( cAnte.nMIN == 1 && nMoney < cAnte.nMAX)
							bRes = true;
						else if ( nMoney >= cAnte.nMIN && cAnte.nMAX == 1)
							bRes = true;
					}
					break;
				}
			}
		}

		return bRes;
	}


	/// <summary>
	/// Tests nMoney against the channel range on the level's first entry only, with the same
	/// 1-means-open rule as check_entry. Before set_ChLevel_Limit runs both bounds are 0, so the
	/// test becomes nMoney &gt;= 0 &amp;&amp; nMoney &lt; 0 and fails. An empty or unknown level
	/// returns false.
	/// </summary>
	public bool check_entry_chlevel(int nLv, long nMoney)
	{
		bool	bRes = false;
		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			if (lANTE.Count > 0)
			{
				_ANTE	cAnte = lANTE[0];
				{
					if ( cAnte.nCH_MIN != 1 && cAnte.nCH_MAX != 1 )	// MIN Return
					{
						if ( nMoney >= cAnte.nCH_MIN && nMoney < cAnte.nCH_MAX)
							bRes = true;
					}
					else
					{
						if ( cAnte.nCH_MIN == 1 && cAnte.nCH_MAX == 1)
							bRes = true;
						else if ( cAnte.nCH_MIN == 1 && nMoney < cAnte.nCH_MAX)
							bRes = true;
						else if ( nMoney >= cAnte.nCH_MIN && cAnte.nCH_MAX == 1)
							bRes = true;
					}
				}
			}
		}

		return bRes;
	}
	/// <summary>
	/// Channel-level form; false while no level is set.
	/// </summary>
	public bool check_entry_chlevel( long nMoney)
	{
		if (_nChLevel == -1)
			return false;
		bool	bRes = false;
		List<_ANTE> lANTE = find_Ante(_mpANTE, _nChLevel);
		if (lANTE != null)
		{
			if (lANTE.Count > 0)
			{
				_ANTE	cAnte = lANTE[0];
				if ( cAnte.nCH_MIN != 1 && cAnte.nCH_MAX != 1 )	// MIN Return
				{
					if ( nMoney >= cAnte.nCH_MIN && nMoney < cAnte.nCH_MAX)
						bRes = true;
				}
				else
				{
					if ( cAnte.nCH_MIN == 1 && cAnte.nCH_MAX == 1)
						bRes = true;
					else if ( cAnte.nCH_MIN == 1 && nMoney < cAnte.nCH_MAX)
						bRes = true;
					else if ( nMoney >= cAnte.nCH_MIN && cAnte.nCH_MAX == 1)
						bRes = true;
				}
			}
		}

		return bRes;
	}

	/// <summary>
	/// List position of the first entry with money nAnte, or -1 when the level is -1, unknown, or
	/// lacks that money.
	/// </summary>
	public int get_index(int nLv, long nAnte)
	{
		if (nLv != -1)
		{
			List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
			if (lANTE != null)
			{
				for (int i=0; i<lANTE.Count; ++i)
				{
					_ANTE	cAnte = lANTE[i];

					if ( nAnte == cAnte.nMoney)
						return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// With no channel level it scans all levels in map order and returns the position inside
	/// whichever level's list first holds nAnte, so the result does not say which level matched.
	/// </summary>
	public int get_index(long nAnte)
	{
		if (_nChLevel != -1)
		{
			List<_ANTE> lANTE = find_Ante(_mpANTE, _nChLevel);
			if (lANTE != null)
			{
				for (int i=0; i<lANTE.Count; ++i)
				{
					_ANTE	cAnte = lANTE[i];

					if ( nAnte == cAnte.nMoney)
						return i;
				}
			}
		}
		else
		{
			for (int i=0; i<_mpANTE.Count; ++i)
			{
				List<_ANTE> lANTE = _mpANTE[i]._lANTE;
				for (int j=0; j<lANTE.Count; ++j)
				{
					_ANTE	cAnte = lANTE[j];

					if ( nAnte == cAnte.nMoney)
						return j;
				}
			}
		}
		
		return -1;
	}

	/// <summary>
	/// Like get_index but returns the entry's stored nIDX instead of its list position.
	/// </summary>
	public int get_IDX(int nLv, long nAnte)
	{
		if (nLv != -1)
		{
			List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
			if (lANTE != null)
			{
				for (int i=0; i<lANTE.Count; ++i)
				{
					_ANTE	cAnte = lANTE[i];

					if ( nAnte == cAnte.nMoney)
						return cAnte.nIDX;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// With no channel level it searches all levels in map order, as get_index does.
	/// </summary>
	public int get_IDX(long nAnte)
	{
		if (_nChLevel != -1)
		{
			List<_ANTE> lANTE = find_Ante(_mpANTE, _nChLevel);
			if (lANTE != null)
			{
				for (int i=0; i<lANTE.Count; ++i)
				{
					_ANTE	cAnte = lANTE[i];

					if ( nAnte == cAnte.nMoney)
						return cAnte.nIDX;
				}
			}
		}
		else
		{
			for (int i=0; i<_mpANTE.Count; ++i)
			{
				List<_ANTE> lANTE = _mpANTE[i]._lANTE;
				for (int j=0; j<lANTE.Count; ++j)
				{
					_ANTE	cAnte = lANTE[j];

					if ( nAnte == cAnte.nMoney)
						return cAnte.nIDX;
				}
			}
		}
		
		return -1;
	}

	/// <summary>
	/// Copies all fields of the entry at nIndex into the outputs, bDefault as 1 or 0; level -1, an
	/// unknown level or an out-of-range index returns false with outputs unchanged.
	/// </summary>
	public bool get_info(int nLv, int nIndex, ref long nMoney, ref long nMIN, ref long nMAX, ref int nAnteX, ref int bDef, ref int nIdx)
	{
		if (nLv == -1)
			return false;
		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			int nTotCnt = lANTE.Count;
			if (nIndex < 0 || nTotCnt <= nIndex )
				return false;

			_ANTE	cANTE = lANTE[nIndex];
			if (cANTE != null)
			{
				nMoney		= cANTE.nMoney;
				nMIN		= cANTE.nMIN;
				nMAX		= cANTE.nMAX;
				nAnteX		= cANTE.nAnteX;
				bDef		= (cANTE.bDefault ? 1 : 0);
				nIdx		= cANTE.nIDX;

				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Splits each 64-bit amount into two ints at 100000000, as Function.DivideLong does; e.g.
	/// 12345678901 gives Hi 123 and Lo 45678901.
	/// </summary>
	public bool get_info(int nLv, int nIndex, ref int nHiMoney, ref int nLoMoney, ref int nHiMIN, ref int nLoMIN, ref int nHiMAX, ref int nLoMAX, ref int nAnteX, ref int bDef, ref int nIdx)
	{
		if (nLv == -1)
			return false;

		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			int nTotCnt = lANTE.Count;
			if (nIndex < 0 || nTotCnt <= nIndex )
				return false;

			_ANTE	cANTE = lANTE[nIndex];
			if (cANTE != null)
			{
				nHiMoney	= (int)(cANTE.nMoney / 100000000);	
				nLoMoney	= (int)(cANTE.nMoney % 100000000);	
				nHiMIN		= (int)(cANTE.nMIN / 100000000);		
				nLoMIN		= (int)(cANTE.nMIN % 100000000);		
				nHiMAX		= (int)(cANTE.nMAX / 100000000);		
				nLoMAX		= (int)(cANTE.nMAX % 100000000);		
				nAnteX		= cANTE.nAnteX;
				bDef		= (cANTE.bDefault ? 1 : 0);
				nIdx		= cANTE.nIDX;

				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Writes the same channel range onto every entry already in the level; check_entry_chlevel
	/// reads it from the first entry, and entries added later keep 0 and 0.
	/// </summary>
	public bool set_ChLevel_Limit(int nLv, long nMIN, long nMAX)
	{
		if (nLv == -1)
			return false;
		List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
		if (lANTE != null)
		{
			int nCount = lANTE.Count;
			for (int i=0; i<nCount; ++i)
			{
				_ANTE	cANTE = lANTE[i];
				if (cANTE != null)
				{
					cANTE.nCH_MIN	= nMIN;
					cANTE.nCH_MAX	= nMAX;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True when an entry with money nAnte has nAnteX equal to nMulti; only 2, 3 and 5 are tested,
	/// so any other nMulti gives false. The loop continues past a non-matching entry, so a later
	/// entry with the same money can still match.
	/// </summary>
	public bool is_AnteX(int nLv, long nAnte, int nMulti)
	{
		bool	bRes = false;

		if (nLv != -1)
		{
			List<_ANTE> lANTE = find_Ante(_mpANTE, nLv);
			if (lANTE != null)
			{
				for (int i=0; i<lANTE.Count; ++i)
				{
					_ANTE cAnte = lANTE[i];

					if ( nAnte == cAnte.nMoney )
					{
						if (nMulti == 2)
							bRes = (cAnte.nAnteX == 2);
						else if(nMulti == 3)
							bRes = (cAnte.nAnteX == 3);
						else if(nMulti == 5)
							bRes = (cAnte.nAnteX == 5);
						if (bRes == true)
							break;
					}
				}
			}
		}

		return bRes;
	}


}




public class Function : MonoBehaviour
{
	/// <summary>
	/// High part is lMoney / 100000000 and low part the remainder, e.g. 250000000 gives (2,
	/// 50000000).
	/// </summary>
	public static Vector2 DivideLong(long lMoney)
	{
		return new Vector2((float)(lMoney / 100000000), (float)(lMoney % 100000000));
	}

	/// <summary>
	/// Collects digits least significant first, adding a comma after every third digit when more
	/// digits follow, then copies them reversed behind an optional sign: '-' for negatives,
	/// otherwise '+' if bPlus. Example: 1234567 is collected as "765,432,1" and returned as
	/// "1,234,567"; 0 gives "0".
	/// </summary>
	public static string int_2_char(long nNumber, bool bPlus)
	{	
		bool bMinus = false;
		int nComma = 0;
		int i, j;
		int nCtr = 0;


		char[]	chReverseStr = new char[25];
		char[]	chRes = new char[25];

		for(i=0; i<25; ++i)
		{
			chRes[i] = '\0';
			chReverseStr[i] = '\0';
		}

		if(nNumber < 0)
		{
			bMinus = true;
			nNumber = (nNumber*(-1));
		}

		while(true)
		{
				string InStr = (nNumber % 10).ToString();
			chReverseStr[nCtr++] = InStr[0];
			nNumber = (nNumber / 10);

			if(nNumber != 0)
			{
				if(++nComma % 3 == 0)
				{
					chReverseStr[nCtr++] = ',';
				}
			}

			if(nNumber == 0) break;
		} 

		// i is the output length: the collected characters plus one when a sign is written.
		i = nCtr;
		j = 0;
		if(bMinus)	{ chRes[j++] = '-'; ++i; }
		else if(bPlus)	{chRes[j++] = '+'; ++i; }

		// nCtr counts down from the last collected character, reversing the buffer into chRes
		// after the sign.
		while(true)
		{
			nCtr --;
			if (nCtr < 0)
				break;

			chRes[j++] = chReverseStr[nCtr];
		}

		string strRes = new string(chRes,0,i);

		return strRes;
	}	

	/// <summary>
	/// Builds three-digit groups from the lowest up, tagging K, M, B and T and skipping zero
	/// groups. Without aIsFull, the lower text is discarded whenever a higher amount exists:
	/// 1234567 gives "1M 234K ", while aIsFull gives "1M 234K 567". Zero returns "0". The sign is
	/// dropped unless bMark adds '-' or '+'.
	/// </summary>
	public static string GetMoney(long lMoney, bool bMark = false, bool aIsFull = false)
	{
		bool m_bSigned = false;
		if (lMoney < 0)
			m_bSigned = true;

		lMoney = System.Math.Abs(lMoney);

		string string_num;
		string_num = lMoney.ToString();

		string string_num_small = null;
		if (lMoney == 0)
			return string_num;

		string picknum_four = (lMoney % 1000).ToString();
		if(picknum_four != "0")
			string_num_small = picknum_four + string_num_small;

		string picknum_six = ((lMoney % 1000000) / 1000).ToString();
		if(picknum_six != "0")
		{
			if(!aIsFull && (int)(lMoney / 1000000) != 0)
				string_num_small = string.Empty;
			picknum_six += "K ";
			string_num_small = picknum_six + string_num_small;
		}

		string picknum_nine = ((lMoney % 1000000000) / 1000000).ToString();
		if(picknum_nine != "0")
		{
			if(!aIsFull && (int)(lMoney / 1000000000) != 0)
				string_num_small = string.Empty;
			picknum_nine += "M ";
			string_num_small = picknum_nine + string_num_small;
		}

		string picknum_twelve = ((lMoney % 1000000000000) / 1000000000).ToString();
		if(picknum_twelve != "0")
		{
			if(!aIsFull && (int)(lMoney / 1000000000000) != 0)
				string_num_small = string.Empty;
			picknum_twelve += "B ";
			string_num_small = picknum_twelve + string_num_small;
		}

		string picknum_big = (lMoney / 1000000000000).ToString();
		if(picknum_big != "0")
		{
			picknum_big += "T ";
			string_num_small = picknum_big + string_num_small;
		}

		if (bMark)
		{
			if (m_bSigned)
				string_num_small = "-" + string_num_small;
			else
				string_num_small = "+" + string_num_small;
		}

		return string_num_small;
	}




}



/// <summary>
/// Message table addressed by LTEXTMSGIDX, loaded from a text resource on first lookup.
/// </summary>
public class LTEXTMSG
{

	public static List<string>	ltext;

	public static bool bInit = false;
	/// <summary>
	/// Splits the resource into lines, discarding blank ones, and keeps the trimmed text after the
	/// first ',' or tab, e.g. "12,Wrong ID" stores "Wrong ID". The old list is cleared before the
	/// load is checked, so a missing resource returns false with the table already emptied.
	/// </summary>
	public static bool Init(string szFile)
	{
		TextAsset textAsset	= Resources.Load(szFile, typeof(TextAsset)) as TextAsset;
		
		if (ltext != null && ltext.Count > 0)
			ltext.Clear();

		if (textAsset != null)
		{
			if (ltext == null)
				ltext = new List<string>();
			char[]  charSeparators		= new char[] { '\r', '\n' };
			string[] arStr		= textAsset.text.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
			for (int i=0; i<arStr.Length; ++i)
			{
				char[]  charSeparatorsa		= new char[] { ',', '\t' };
				string str = arStr[i];
				string[] strTemp = str.Split(charSeparatorsa, 2, StringSplitOptions.RemoveEmptyEntries);
				string notice = strTemp.Length > 1 ? strTemp[1].Trim() : string.Empty;

				ltext.Add(notice);
			}
		}
		else
		{
			return false;
		}

		return true;
	}

	public static string get(LTEXTMSGIDX textidx)
	{
		// bInit takes Init's result, so a failed load is attempted again on the next call.
		if (!bInit)
			bInit = Init("L_TEXT_MSG");

		// The enum value is used directly as a list position; a line with no text is kept as an
		// empty entry, so the enum order matches the order of lines in the resource. An index past
		// the end returns null.
		int nindex = (int)textidx;
		if (ltext.Count <= nindex)
		{
			return null;
		}

		return ltext[nindex];
	}


}


/// <summary>
/// Same loader and lookup as LTEXTMSG, with its own static list, reading L_TEXT_UI and indexed by
/// LTEXTUIIDX.
/// </summary>
public class LTEXTUI
{
	public static List<string>	ltext;

	public static bool bInit = false;
	public static bool Init(string szFile)
	{
		TextAsset textAsset	= Resources.Load(szFile, typeof(TextAsset)) as TextAsset;
		
		if (ltext != null && ltext.Count > 0)
			ltext.Clear();

		if (textAsset != null)
		{
			if (ltext == null)
				ltext = new List<string>();
			char[]  charSeparators		= new char[] { '\r', '\n' };
			string[] arStr		= textAsset.text.Split(charSeparators, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i=0; i<arStr.Length; ++i)
			{
				char[]  charSeparatorsa		= new char[] { ',', '\t' };
				string str = arStr[i];
				string[] strTemp = str.Split(charSeparatorsa, 2, System.StringSplitOptions.RemoveEmptyEntries);
				string notice = strTemp.Length > 1 ? strTemp[1].Trim() : string.Empty;

				ltext.Add(notice);
			}
		}
		else
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// The enum value is the list position; a value past the end returns null.
	/// </summary>
	public static string get(LTEXTUIIDX textidx)
	{
		if (!bInit)
			bInit = Init("L_TEXT_UI");

		int nindex = (int)textidx;
		if (ltext.Count <= nindex)
		{
			return null;
		}

		return ltext[nindex];
	}


}


/// <summary>
/// Stack-based object pool refilled in batches of count objects made by the factory delegate;
/// InitPool must run before Allocate, Pop or Push, since it creates the stack.
/// </summary>
public class Pool<T> where T : class
{
	public delegate T Func();
	private short count;
	private Func create_fn;

	private Stack<T> objStack;

	public void InitPool(short count, Func fn)
	{
		this.count = count;
		this.create_fn = fn;
		objStack = new Stack<T>(this.count);
	}

	/// <summary>
	/// Pushes count new objects on top of any already pooled.
	/// </summary>
	public void Allocate()
	{
		for (int i = 0; i < count; i++)
		{
			objStack.Push(create_fn());
		}
	}

	/// <summary>
	/// An empty stack is refilled with a full batch before popping; with count 0 the refill adds
	/// nothing and Stack.Pop throws.
	/// </summary>
	public T Pop()
	{
		if (objStack.Count <= 0)
			Allocate();

		return objStack.Pop();
	}

	/// <summary>
	/// Objects are pushed as given, with no reset and no cap at count.
	/// </summary>
	public void Push(T obj)
	{
		objStack.Push(obj);
	}
}


/// <summary>
/// Password-recovery window: validates an ID and an email from two inputs and reports invalid ones
/// through PANMsgBox.
/// </summary>
public class PANEL_FindPassword : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other code can reach the panel.
    /// </summary>
    public static PANEL_FindPassword _Instance	= null;
	public UIInput				_InputID		= null;
	public UIInput				_InputMail		= null;
	public UISprite				_sprWScreen		= null;
    public UILabel              _lbNotice       = null;

	private string				_strID			= string.Empty;
	private string				_strEMAIL		= string.Empty;

    void Awake()
    {
        _Instance               = this;
    }
    // Use this for initialization
    void Start()
    {
        // Hidden at start; EnableWindow(true) shows it.
        gameObject.SetActive(false);
    }

	/// <summary>
	/// Accepts a non-empty string of letters, digits, '_', '-', '.' and '@' with exactly one '@'
	/// and at least one '.'; where the dot sits is not checked, so "a.b@c" passes.
	/// </summary>
	bool CheckEMAIL(string strMail)
	{
		char[] check = strMail.ToCharArray();
		if (check.Length == 0)
			return false;

		int atCount = 0;
		int dotCount = 0;

		for (int i = 0; i < check.Length; i++)
		{
			// Each character code is compared against ASCII codes, so only plain ASCII letters,
			// digits and the listed symbols pass.
			int chCheck = check[i];

			if( ((chCheck >= 97) && (chCheck <= 122)) ||		// 'a' ~ 'z'
				((chCheck >= 48) && (chCheck <= 57))  ||		// 0 ~ 9
				(chCheck == 95) || (chCheck == 45) ||			// '_' '-'
				(chCheck == 64)   || (chCheck == 46)  ||		// '@' '.'
				((chCheck >= 65) && (chCheck <= 90)))			// 'A' ~ 'Z'
			{
				if( chCheck == 64)	//'@'==64
					++atCount;

				if( chCheck == 46) //'.'==46
					++dotCount;
			}
			else
			{
				return false;
			}
		}
		if ( atCount != 1 )
			return false;

		if ( dotCount == 0 )
			return false;

		return true;
	}

	/// <summary>
	/// At least six characters, ASCII letters and digits only; "abc12" fails on length and
	/// "abc_123" on the underscore.
	/// </summary>
	bool CheckID(string strID)
	{
		char[] check = strID.ToCharArray();
		if (check.Length < 6)
			return false;

		for (int i = 0; i < check.Length; i++)
		{
			int chCheck = check[i];

			if( ((chCheck >= 97) && (chCheck <= 122)) ||		// 'a' ~ 'z'
				((chCheck >= 48) && (chCheck <= 57))  ||		// 0 ~ 9
				((chCheck >= 65) && (chCheck <= 90)) )			// 'A' ~ 'Z'
			{
			}
			else
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Writes the lowercased text back so the field shows it.
	/// </summary>
	void ConvertIDLower()
	{
		string strID = _InputID.value.ToLower();
		_InputID.value = strID;
	}

	/// <summary>
	/// Clears both inputs and their labels, then puts the panel in front (depth 50, z -50) or
	/// behind (depth -50, z 50) before toggling it; the screen sprite's blend animation starts in
	/// both cases.
	/// </summary>
	public void EnableWindow(bool bIsEnable)
	{
        _InputID.value = string.Empty;
        _InputMail.value = string.Empty;
        _InputID.label.text = string.Empty;
        _InputMail.label.text = string.Empty;

        if (bIsEnable)
        {
            gameObject.GetComponent<UIPanel>().depth = 50;
            gameObject.transform.localPosition = new Vector3(0, 0, -50);
        }
        else
        {
            gameObject.GetComponent<UIPanel>().depth = -50;
            gameObject.transform.localPosition = new Vector3(0, 0, 50);
        }
        gameObject.SetActive(bIsEnable);

        AniTickMgr.Instance.AddAniObject(_sprWScreen.gameObject, false);
        AniTickMgr.Instance.SetAniBlend(_sprWScreen.gameObject, _sprWScreen, 60, 0f, 0.7f);
        AniTickMgr.Instance.EnableActiveMode(_sprWScreen.gameObject, true, AniTickMgr.Instance.aniAutoDel);
	}

	/// <summary>
	/// Lowercases first, so capital letters never trigger the error.
	/// </summary>
	public void OnIDSUBMIT()
	{
		ConvertIDLower();
		if (!CheckID(_InputID.value))
		{
			PANMsgBox.Instance.MessageBox(LTEXTMSG.get(LTEXTMSGIDX.ERR_INPUT_ID));
			return;
		}
	}

	public void OnEMAILSUBMIT()
	{
		if (!CheckEMAIL(_InputMail.value))
		{
			PANMsgBox.Instance.MessageBox(LTEXTMSG.get(LTEXTMSGIDX.ERR_INPUT_EMAIL));
			return;
		}
	}
	

	/// <summary>
	/// Clears stored values, then checks the ID and email in that order, stopping at the first
	/// failure; the ID is stored lowercased only after passing.
	/// </summary>
	public void OnSend()
	{
		_strID = string.Empty;
		_strEMAIL = string.Empty;

		if (!CheckID(_InputID.value))
		{
            PANMsgBox.Instance.MessageBox(LTEXTMSG.get(LTEXTMSGIDX.ERR_INPUT_ID));
			return;
		}
		_strID = _InputID.value.ToLower();

		if (!CheckEMAIL(_InputMail.value))
		{
            PANMsgBox.Instance.MessageBox(LTEXTMSG.get(LTEXTMSGIDX.ERR_INPUT_EMAIL));
			return;
		}
	}

	/// <summary>
	/// EnableWindow(false) clears the inputs again and moves the panel behind before hiding it.
	/// </summary>
	public void OnCancel()
	{
		_InputID.value = string.Empty;
		_InputMail.value = string.Empty;
		EnableWindow(false);
	}


}
