using quarolio;

// The state kept between the game's scenes: the level being entered and how, the battle and
// tower type, the slot machine's dollar level and the crown reward waiting to be shown.
public class GlobalDataManager : Singleton<GlobalDataManager>
{
    public enum BattleType
    {
        Normal
    }

    // A level as the scenes load it: its background (empty for the general scenes) and stage type.
    public class LevelItem
    {
        public int id;
        public string stageBG;
        public int stageType;
    }

    public int battleType;
    public int SceneType;
    public int OldStageId;
    public int mIsResetGame;
    public int DollarLevel;
    public int StartDollarLevel;
    public bool ChangeFlag;
    public bool IsChangeLevelMask;
    public bool IsDivingTower;
    public bool isShowDivingTowerResult;
    public string levelCompleteReward = "0";
    public LevelItem CurLevelItem;

    // The battle's gold and level, the fragments the player holds and the zone of the battle
    // (the fragment config keys end with it).
    public static int Gold;
    public static int Level;
    public static int fragment;
    public static int battleZone;

    // op "+" adds count fragments, "-" takes them off.
    public static void SaveFragment(string op, int count)
    {
        fragment += op == "-" ? -count : count;
    }

    // The id of the order-th level (from 1) in the level table; 0 past its end.
    public int GetLevelIdByOrder(BattleType type, int order)
    {
        var levels = DBManager.Instance.Tables.Level;
        return order >= 1 && order <= levels.Count ? levels[order - 1].ID : 0;
    }

    public LevelItem GetLevelItemById(BattleType type, int id)
    {
        LevelDefine define = LevelSys.Instance().GetLevelDefineById(id);
        if (define == null)
        {
            return null;
        }
        LevelItem item = new LevelItem();
        item.id = define.ID;
        item.stageBG = "";
        item.stageType = define.gameType;
        return item;
    }

    public void SetLevelItem(LevelItem item)
    {
        CurLevelItem = item;
    }
}
