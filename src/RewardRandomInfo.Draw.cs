using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The in-battle reward draw: the buffs tried in a new random order each draw, whether the last
// lottery result lies in a range, and a count of the rewards drawn by type (saved).
public partial class RewardRandomInfo
{
    public static void ResetRandomRewardType()
    {
        drawTheOrder = new List<RewardType> { RewardType.ChangeBulletRange, RewardType.ChangeAttackRange, RewardType.ReduceFirePeriod, RewardType.FastReload }
            .OrderBy(t => Random.value).ToList();
    }

    public static bool CheckLotteryResults(LotteryResults from, LotteryResults to)
    {
        int result = LocalSave.GetInt(lotteryNumber, 0);
        return result >= (int)from && result <= (int)to;
    }

    public static void DrawTheAnalysis(RewardType type)
    {
        LocalSave.SetInt("DrawTheAnalysis_" + type, LocalSave.GetInt("DrawTheAnalysis_" + type, 0) + 1);
        Debug.Log("Reward drawn: " + type);
    }
}

public static class RewardTypeEx
{
    // The reward id of a buff (14 to 17 in the order of the buffs) when it hits at this level:
    // a roll under its weight in the level's table (shotgun on every fifth level, else rifle);
    // 0 when it misses. key and id give the buff's type and reward id.
    public static int IsHitting(this RewardType type, int level, ref int key, ref int id)
    {
        key = (int)type;
        id = 14 + (type - RewardType.ChangeBulletRange);
        Dictionary<int, RewardInfo> table = level % 5 == 0 ? RewardRandomInfo.RandomInfoShotGun : RewardRandomInfo.RandomInfoRifle;
        int weight = table != null && table.TryGetValue(id, out RewardInfo row) ? row.WeightInfo : 0;
        return RewardRandomInfo.RandomCount < weight ? id : 0;
    }
}
