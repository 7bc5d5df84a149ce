using MiniJSON;
using UnityEngine;

public class LevelDATA {
	public int		Level;
	public long		Exp;
	public long 	ChipReward;		// 칩 보상
	public long 	CandyReward;	// 캔디 보상
	
}
