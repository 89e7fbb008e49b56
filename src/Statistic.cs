using quarolio;
using System.Collections.Generic;
using System.Linq;

public class Statistic
{
    // The stages played so far in the session (fragment drops are doubled on every n-th one).
    public static int stageCounterCount;

    private List<ShootData> roundShootResult = new List<ShootData>();

    public bool multiTarget { get; private set; }
    public int x10Combo { get; private set; }

    ///Add a round(っ'ヘ' c)
    public void addRound(ShootData sd)
    {
        // The new round is appended first, so the combo check compares it at Count-1 with the
        // previous round at Count-2.
        roundShootResult.Add(sd);

        // 10连击判断
        if (roundShootResult.Count >= 2 && roundShootResult[roundShootResult.Count - 2].value <= sd.value) x10Combo++;
        else x10Combo = sd.value >= 3 ? 0 : 1;

    }

    /// Get roundShootResult.Last()
    public ShootData getCurRound()
    {
        // Returns null before any round has been added.
        return roundShootResult.Count > 0 ? roundShootResult.Last() : null;
    }

    public List<ShootData> GetShootDataList(int round)
    {
        // Returns an empty list when no stored round carries this round number.
        return roundShootResult?.Where(sd => sd.round == round)?.ToList();
    }

}
