using System.Collections.Generic;
using quarolio;

// The challenge being played: the base gold of its levels (from the level table), the values of
// the model and of the level played, the totals of the stars won and the bonus multipliers of the
// star reward.
public class ChallengeModel : Singleton<ChallengeModel>
{
    public readonly ChallengeCfg ChallengeCfgData = new ChallengeCfg();
    public readonly LevelData level = new LevelData();
    public readonly SysData sys = new SysData();
    private readonly Dictionary<ModelDefine.DataType, float> values = new Dictionary<ModelDefine.DataType, float>();

    public StarBonus Star
    {
        get { return sys.star; }
    }

    // A challenge is open once the challenge table has it.
    public static bool GetIsOpencChallenge(int id)
    {
        return DBManager.Instance.Tables.ChallengeData.Exists(c => c.ID == id);
    }

    public float GetValue(ModelDefine.DataType type)
    {
        float value;
        values.TryGetValue(type, out value);
        return value;
    }

    public void SetValue(ModelDefine.DataType type, float value)
    {
        values[type] = value;
    }
}

// The challenge levels by level id: a level's base gold is its one-star coins.
public class ChallengeCfg
{
    public ChallengeLevel Find(int levelID)
    {
        LevelDefine define = LevelSys.Instance().GetLevelDefineById(levelID);
        return define == null ? null : new ChallengeLevel { BasicGoldCoin = define.coinsStar1 };
    }
}

// The level played: its statistics, its config and its recorded values (stars, score, coins).
public class LevelData
{
    public ShootStatistics shootStatis = new ShootStatistics();
    public LevelCfg Cfg = new LevelCfg();
    public readonly Dictionary<ModelDefine.DataType, int> values = new Dictionary<ModelDefine.DataType, int>();

    public void Set(ModelDefine.DataType type, int value)
    {
        values[type] = value;
    }

    public void AddValue(ModelDefine.DataType type, int value)
    {
        int held;
        values.TryGetValue(type, out held);
        values[type] = held + value;
    }
}

// The level's config: the meta game it is played in now.
public class LevelCfg
{
    public MetaGame metaGame;

    public MetaGame GetNowMetaGame()
    {
        return metaGame;
    }
}

// The totals kept across levels, and the star reward's bonuses.
public class SysData
{
    public StarBonus star = new StarBonus();
    public readonly Dictionary<DataType, int> totals = new Dictionary<DataType, int>();

    public void Add(DataType type, int count)
    {
        int held;
        totals.TryGetValue(type, out held);
        totals[type] = held + count;
    }
}

// The multipliers of the star reward: the double reward (one more per bonus), the extra item and
// the additional props.
public class StarBonus
{
    public float DoubleReward;
    public float extraItem;
    public float additionalProps;

    public void AddBonus(int count)
    {
        DoubleReward += count;
    }
}

// The challenge's control: the model, the level being played, and the challenge's completion.
public class ChallengeCtrl
{
    public ChallengeModel model = ChallengeModel.Instance;
    public bool IsComplete;
    public bool NextIsOpen;

    public LevelData Level
    {
        get { return model.level; }
    }

    public void ChallengeComplete(bool nextIsOpen)
    {
        IsComplete = true;
        NextIsOpen = nextIsOpen;
    }
}
