using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;

namespace AW.Game
{
    // The player's property as the treasure boxes see it: the guns and their fragments.
    public class PlayerProp
    {
        public GunStatusData GunStatusData = new GunStatusData();

        // Every weapon of the table, by id.
        public Dictionary<int, WeaponDefine> GetWeaponDatas()
        {
            return DBManager.Instance.Tables.Weapon.ToDictionary(w => w.id);
        }
    }

    // The guns had (common ones and PlayerInfo.Weapons), their collected fragments
    // (PlayerInfo.WeaponFragments, saved on each change) and the gun unlock steps earned.
    public class GunStatusData
    {
        public class FragmentMap
        {
            public int this[int weaponId]
            {
                get { return Player.WeaponFragments.TryGetValue(weaponId, out int count) ? count : 0; }
                set
                {
                    Player.WeaponFragments[weaponId] = value;
                    DataManager.Manager<PlayerManager>().Save();
                }
            }
        }

        private const string UnLockCountKey = "gunUnLockCount";

        public FragmentMap FragmentDic = new FragmentMap();

        // The fragments each gun's bar is measured against, by gun id.
        public Dictionary<int, int> UIUsedGunCount = new Dictionary<int, int>();

        private static PlayerInfo Player
        {
            get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
        }

        // The guns had, as treasure gun ids (weapon id * 100000 + weapon id).
        public List<int> MyGuns
        {
            get { return DBManager.Instance.Tables.Weapon.Where(WeaponManager.IsHad).Select(w => w.id * 100000 + w.id).ToList(); }
        }

        public int UnLockCount
        {
            get { return PlayerPrefsManager.GetInt(UnLockCountKey); }
        }

        public int GetFragmentNum(int weaponId)
        {
            return FragmentDic[weaponId];
        }

        public void UnLockGunUpNum(int num)
        {
            PlayerPrefsManager.SetInt(UnLockCountKey, UnLockCount + num);
            PlayerPrefsManager.Save();
        }

        // Gives every gun whose collected fragments reach its maxFragmentCount.
        public void CheckGunUnLock()
        {
            foreach (WeaponDefine weapon in DBManager.Instance.Tables.Weapon)
            {
                if (weapon.maxFragmentCount > 0 && FragmentDic[weapon.id] >= weapon.maxFragmentCount && !WeaponManager.IsHad(weapon))
                {
                    Player.Weapons[weapon.id] = WeaponState.Own;
                    DataManager.Manager<PlayerManager>().Save();
                }
            }
        }
    }
}
