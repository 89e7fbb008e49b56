// The game's rules, as released: the weapons' (bullet boxes unlocked).
public class GameLogic
{
    public class WeaponLogic
    {
        // One more bullet box for the weapon; in a dungeon it also fills the weapon's clip.
        public void unLockBulletBroxNumber(int weaponId, bool inDungon)
        {
            int boxes;
            CMDWeaponManager.Instance.bulletBoxNumberList.TryGetValue(weaponId, out boxes);
            CMDWeaponManager.Instance.bulletBoxNumberList[weaponId] = boxes + 1;
            if (inDungon)
            {
                DataManager.Instance.GetWeaponSafely(weaponId).currentClip = Singleton<WeaponCenter>.Instance.weaponDic[weaponId].GetClipSize();
            }
        }
    }

    public static readonly GameLogic Release = new GameLogic();

    public WeaponLogic Weapon = new WeaponLogic();
}
