using System.Collections.Generic;
using System.Linq;
using quarolio;

// The game mode's view of the player's things: the weapons had, the bag (jewels are the
// diamonds, treasure keys PlayerInfo.Keys) and how many limited weapons are left to buy
// (primary, secondary).
public class ModeInfoCtrl
{
    public class LimitedBuy
    {
        public int[] LimitCount = new int[2];
    }

    public static readonly ModeInfoCtrl ctrl = new ModeInfoCtrl();

    public LimitedBuy sysLimitedBuyWeapon = new LimitedBuy();

    public List<WeaponDefine> GetWeaponListByOwned()
    {
        return DBManager.Instance.Tables.Weapon.Where(WeaponManager.IsHad).ToList();
    }

    public void AddItem(BagItemEnum item, int count)
    {
        if (item == BagItemEnum.Item_Jewel)
        {
            MoneySys.Instance.AddSoldierNum(count);
            return;
        }
        DataManager.Manager<PlayerManager>().GetCurPlayer().Keys += count;
        DataManager.Manager<PlayerManager>().Save();
    }
}
