using System.Collections.Generic;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;


public class RewardedItem
{
    public Global.RewardedItemType type;
    public int subType;
    public int num;

    // Reads a reward written "type:num" or "type:subType:num" (type a Global.RewardedItemType);
    // an empty text leaves it empty.
    public void CreateReward(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        string[] parts = str.Split(':');
        type = (Global.RewardedItemType)int.Parse(parts[0]);
        subType = parts.Length > 2 ? int.Parse(parts[1]) : 0;
        num = int.Parse(parts[parts.Length - 1]);
    }

    /// <summary>
    /// Returns null rather than an empty list, so callers must check before iterating.
    /// </summary>
    public static List<RewardedItem> GetRewardedItem(string str)
    {
        return null;
    }
}
