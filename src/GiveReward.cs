// The pop-up box that gives ammo to the weapon in use: the ammo given, and the part of it videos gave.
public class GiveReward : BackPackPopBox
{
    public class BulletBoxData
    {
        public int videoAmount;
    }

    private readonly BulletBoxData bulletBox = new BulletBoxData();

    public int ammoNumber;

    public BulletBoxData GetBulletBoxData()
    {
        return bulletBox;
    }

    public weapon Findweapon()
    {
        return DataManager.Instance.GetWeaponSafely(Singleton<WeaponManager>.Instance.curWeapon.backpackId);
    }
}
