// The server's settings of the level rewards: whether the reward boxes of the new version run,
// the level of the new player's box, the levels that open boxes, keys and coins, and the last
// level that rewards a weapon.
public class PhysicalValue
{
    public bool isOpenRewardCase;
    public int rewardLevel;
    public int boxExLevel;
    public int boxKeyLevel;
    public int boxCoinLevel;
    public int maxWeaponRewardLV;
}
