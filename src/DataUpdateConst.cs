// The names of the battle's conditions, buffs, states, item kinds and events, and the start
// values of a practice.
public static class DataUpdateConst
{
    public enum kEventCondition
    {
        获取成功_开始新游戏,
        获取成功_上次游戏中断场景,
        场景切磋_开始,
        场景切磋_结束,
        场景初始化_开始新回合,
        场景初始化_开始新回合2
    }

    public enum kBuffCondition
    {
        直接获得道具_回合开始
    }

    public enum kStateConditionType
    {
        NORMAL_GAME
    }

    public enum kItemTypeConst
    {
        射击奖励分数
    }

    public enum kEventKey
    {
        CLOSE_TASK_TIP
    }

    public class PracticeStartStruct
    {
        public int hp;
        public int bullet;
        public int schemeID;
    }
}
