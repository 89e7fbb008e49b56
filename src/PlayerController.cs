using Http.Proto;

// The player in battle: the weapon kit carried and its bullets.
public static class PlayerController
{
    public class PlayerProperty
    {
        public ItemRet kit = new ItemRet { Id = (int)GunType.pistol };
        public int bullet;
    }

    public static PlayerProperty playerProperty = new PlayerProperty();
}
