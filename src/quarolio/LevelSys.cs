/*
 * Builds a level lookup from the loaded Level table when constructed. Instance() returns the copy
 * held by DataManager.
 */
using System.Collections.Generic;

namespace quarolio
{
    // The level table keyed by level id, and the level being played.
    public class LevelSys
    {
        public Dictionary<int, LevelDefine> LevelDefineDict = new Dictionary<int, LevelDefine>();
        public int CurLevel = 1;

        public LevelSys()
        {
            foreach (LevelDefine level in DBManager.Instance.Tables.Level)
            {
                // Assigning through the indexer means a duplicate ID keeps the later row instead
                // of throwing.
                LevelDefineDict[level.ID] = level;
            }
        }

        public static LevelSys Instance()
        {
            return DataManager.Manager<LevelSys>();
        }

        public LevelDefine GetLevelDefineById(int id)
        {
            LevelDefine level;
            // An unknown id gives null.
            LevelDefineDict.TryGetValue(id, out level);
            return level;
        }
    }
}
