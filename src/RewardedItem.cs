using System.Collections.Generic;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;


public class RewardedItem
{
    public Global.RewardedItemType type;
    public int subType;
    public int num;

    public void CreateReward(string str)
    {

    }

    /// <summary>
    /// Returns null rather than an empty list, so callers must check before iterating.
    /// </summary>
    public static List<RewardedItem> GetRewardedItem(string str)
    {
        return null;
    }
}
