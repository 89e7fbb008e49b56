// The entities in play: the player, with the gun in its hand (a weapon id).
public class EntityMgr
{
    public class PlayerEntity
    {
        public int NowGun;
    }

    public static readonly EntityMgr Instance = new EntityMgr();

    public PlayerEntity Player = new PlayerEntity();
}
