/*
 * Entry point for a player's bet: ThrowChip plays the chip sound, then forwards seats 0..4 to
 * ChipsTower for the chip pile and to BetMents for the bet text.
 */
using UnityEngine;

public class ChipsMgr : MonoBehaviour
{
    public static ChipsMgr Instance;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    public void Reset()
    {
        ChipsTower.Instance.Reset();
    }

    /// <summary>
    /// Sums the decimal digits of money, e.g. 305 gives 3 + 0 + 5 = 8; zero or negative input gives
    /// 0.
    /// </summary>
    int GetChipsCount(long money)
    {
        int cnt = 0;
        while (money > 0)
        {
            cnt += (int)(money % 10);
            money /= 10;
        }
        return cnt;
    }

    public void ThrowChip(int player, long money)
    {
        SOUND.Instance.play(3, SOUNDIDX.ChipMove, false);

        // The sound has already played at this point, so an out-of-range seat still produces it.
        if (player < 0 || player > 4) return;

        int chips = GetChipsCount(money);

        ChipsTower.Instance.ThrowChips(player, money);

        BetMents.Instance.BetMoneyAni(player, money);
    }
}

public class stChipThrow
{
    public int player;
    public long money;
    public int extMode;
}
