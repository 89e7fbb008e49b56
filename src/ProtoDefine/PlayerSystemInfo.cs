namespace ProtoDefine
{
    // The player's counters: each names its slot in PlayerInfo.varLong.
    public class PlayerSystemInfo
    {
        public enum PlayerInfoLong
        {
            Money,
            IsNewPlayer,
            DungonDepth,
            SniperDungonPass,
            ShootgunDungonPass,
            SniperDungonBossPass,
            ShootgunDungonBossPass,
            SniperDungonShopPass,
            ShootgunDungonShopPass,
            Count
        }
    }
}
