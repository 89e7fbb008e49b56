using quarolio;

// The monsters of the levels: a gold boss stands in the levels of the gold-shooting type.
public static class MonsterSys
{
    public static bool IsGoldBoss(int level)
    {
        LevelDefine define = LevelSys.Instance().GetLevelDefineById(level);
        return define != null && define.gameType == (int)GameType.GoldShoot;
    }
}
