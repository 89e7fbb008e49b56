using System.Collections.Generic;

namespace quarolio
{
    // Config shared by the practice game. First version by area F (the monster entries: their hit
    // points by card id); the challenge area adds the weapon entries.
    public static class SharedConfigManager
    {
        public static readonly Introduce introduce = new Introduce();

        // The monsters by card id (their target row id), with the life of the row as hit points.
        public class Introduce
        {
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
