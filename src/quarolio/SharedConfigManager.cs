using System.Collections.Generic;

namespace quarolio
{
    // Config shared by the practice game: the monster entries (their hit points by card id), the
    // shop switch and the weapons by id.
    public static class SharedConfigManager
    {
        public static readonly Introduce introduce = new Introduce();
        public static readonly WeaponCtrl weaponctrl = new WeaponCtrl();

        public class WeaponCtrl
        {
            public Dictionary<int, WeaponDefine> WeaponCtrlEntry
            {
                get { return Singleton<WeaponCenter>.Instance.weaponDic; }
            }
        }

        // The monsters by card id (their target row id), with the life of the row as hit points.
        public class Introduce
        {
            // The shop shows while the ads' shop gate is open.
            public bool ShopIcon
            {
                get { return ixdato.CSAdManager.Instance.CanShowShop(); }
            }

            private Dictionary<int, Monster> mMonsters;

            public Dictionary<int, Monster> MonsterEntry
            {
                get
                {
                    if (mMonsters == null)
                    {
                        mMonsters = new Dictionary<int, Monster>();
                        foreach (TargetDataDefine row in DBManager.Instance.Tables.TargetData)
                            mMonsters[row.ID] = new Monster { Hp = row.Life };
                    }
                    return mMonsters;
                }
            }
        }

        public class Monster
        {
            public int Hp;
        }
    }
}
