/*
 * Holds the draw rules for level and stage rewards and the save format they use. A level draw
 * walks drawTheOrder until a reward type hits. A stage draw reads a "hit<count>id<id>" string from
 * the save and tries up to count plus one times; SetRewardID_stage writes that string back. The
 * two reward tables come from loaded config and are null until it is loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class RewardRandomInfo
{
    public static int RandomCount
    {
        get
        {
            int key = (Mathf.FloorToInt((float)Globe.player.Level / 5f) + 1) * 5 + 701;
            int num2 = 0;
            int key2 = CardData.CardSystemCalculationDifficulty(Globe.player.Level - 1);
            if (RewardRandomInfo.RandomInfoShotGun.ContainsKey(key2))
            {
                num2 = RewardRandomInfo.RandomInfoShotGun[key2].WeightInfo;
            }
            if (Globe.player.Level % 5 == 0)
            {
                num2 = RewardRandomInfo.RandomInfoShotGun[key].WeightInfo;
            }
            else
            {
                key = Globe.player.Level * 2 - 2 + 721;
                if (RewardRandomInfo.RandomInfoRifle.ContainsKey(key))
                {
                    num2 = RewardRandomInfo.RandomInfoRifle[key].WeightInfo;
                }
            }
            if (LocalSave.GetInt("IceCoolingPanel", 0) == 0)
            {
                if (key2 == 24)
                {
                    num2 = 200;
                }
                else if (key2 == 44)
                {
                    num2 = 400;
                }
                else if (key2 == 64)
                {
                    num2 = 600;
                }
                else if (key2 == 102)
                {
                    num2 = 3000;
                }
            }
            if (num2 < 0)
            {
                Debug.LogWarning("权重信息获取错误");
            }
            // The returned value is a uniform draw from 0 to 3999. Range excludes its upper bound,
            // so the remainder leaves the value unchanged.
            return UnityEngine.Random.Range(0, 4000) % 4000;
        }
        set
        {
        }
    }

    public static Dictionary<int, RewardInfo> RandomInfoShotGun
    {
        get
        {
            // Null when the config entry has not been loaded, so callers that index the result
            // need it loaded.
            if (DataConfigMgr.Instance.GetData("RewardInfo_shotgun_ios") != null)
            {
                return DataConfigMgr.Instance.GetData<RewardInfo>("RewardInfo_shotgun_ios").Source;
            }
            return null;
        }
    }

    public static Dictionary<int, RewardInfo> RandomInfoRifle
    {
        get
        {
            if (DataConfigMgr.Instance.GetData("RewardInfo_rifle_ios") != null)
            {
                return DataConfigMgr.Instance.GetData<RewardInfo>("RewardInfo_rifle_ios").Source;
            }
            return null;
        }
    }

    public static int GetRewardItemID(int level)
    {
        // Reward types are reset before each draw. key and id are shared by reference across the
        // types in order, so a later type sees what an earlier one set. The first nonzero id wins,
        // and 0 means no reward.
        RewardRandomInfo.ResetRandomRewardType();
        int key = 0;
        int id = 0;
        foreach (RewardType rewardType2 in RewardRandomInfo.drawTheOrder)
        {
            int rewardItemID = rewardType2.IsHitting(level, ref key, ref id);
            if (rewardItemID != 0)
            {
                return rewardItemID;
            }
        }
        return 0;
    }

    public static int GetRewardItemID_stage(int stageID)
    {
        CampaignChapterBasis.ChapterEnumSpecial chapterEnum = new CampaignChapterBasis().GetChapterEnum(stageID);
        int num = 0;
        int num2 = 0;
        int result;
        if (LocalSave.HasKey("rewardStage"))
        {
            string @string = LocalSave.GetString("rewardStage");
            // A saved "hit2id15" gives a count of 2 and an id of 15: "id" is found at index 4, the
            // count is the text from index 3 up to it, and the id is the rest. A missing, empty or
            // malformed string keeps both at 0.
            int idIndex = string.IsNullOrEmpty(@string) ? -1 : @string.IndexOf("id");
            if (idIndex > 3 && @string.StartsWith("hit"))
            {
                int.TryParse(@string.Substring(3, idIndex - 3), out num);
                int.TryParse(@string.Substring(idIndex + 2), out num2);
            }
        }
        // The stage draw is tried count plus one times, so a count of 2 allows three tries; the
        // result is 0 if none hits.
        for (int j = 0; j <= num; j++)
        {
            result = chapterEnum.GetRandomAttackRewardId(num2);
            if (result != 0)
            {
                return result;
            }
        }
        result = 0;
        return result;
    }

    // Stores a level's draw: the reward id the level gives (read back as "HasReward" + level) and
    // the lottery result.
    public static void SetRewardID(LotteryResults type, int level, int rewardId)
    {
        LocalSave.SetInt("HasReward" + level, rewardId);
        // The lottery kind is kept under one key for all levels, so each call replaces the
        // previous level's kind.
        LocalSave.SetInt(lotteryNumber, (int)type);
    }

    public static void SetRewardID_stage(int level, int rewardId)
    {
        string text = "rewardStage";
        int[] array = new int[]
        {
            0,
            0
        };
        if (LocalSave.HasKey(text))
        {
            string @string = LocalSave.GetString(text);
            int idIndex = string.IsNullOrEmpty(@string) ? -1 : @string.IndexOf("id");
            if (idIndex > 3 && @string.StartsWith("hit"))
            {
                int.TryParse(@string.Substring(3, idIndex - 3), out array[0]);
                int.TryParse(@string.Substring(idIndex + 2), out array[1]);
            }
        }
        // When the lottery check passes, the id is stored and the count is reset to 0. Otherwise
        // the count becomes level plus one and the id is kept, so level 2 with a saved id of 15
        // stores "hit3id15".
        if (RewardRandomInfo.CheckLotteryResults(LotteryResults.Change12, LotteryResults.Change14))
        {
            array[1] = rewardId;
            array[0] = 0;
        }
        else
        {
            array[0] = level + 1;
        }
        LocalSave.SetString(text, "hit" + array[0] + "id" + array[1]);
    }

    public static void Reset_stage(int level)
    {
        // Passes id 0, which clears the id only when the lottery check passes; otherwise only the
        // count changes.
        RewardRandomInfo.SetRewardID_stage(level, 0);
    }

    public static bool IsTrailWeapon(int weaponID)
    {
        // A linear search of the trial ids, returning false when the list holds no match.
        int[] source_trial = RewardDataManager.Instance.source_trial;
        foreach (int num in source_trial)
        {
            if (weaponID == num)
            {
                return true;
            }
        }
        return false;
    }

    public static LotteryResults CheckReward(int level)
    {
        return LotteryResults.None;
    }

    private const string reward = "REWARD";

    private const string rewardStage = "REWARDSTAGE";

    private const string lotteryNumber = "LotteryNumber";

    private const int maxCount = 5;

    /// <summary>
    /// The order in which GetRewardItemID tries reward types.
    /// </summary>
    public static List<RewardType> drawTheOrder = new List<RewardType>();

    private static Dictionary<int, RewardInfo> randomInfoShotGun;

    private static Dictionary<int, RewardInfo> randomInfoRifle;
}
