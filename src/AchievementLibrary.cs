using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The achievements (Config/Achievements): each names a challenge type (Parameter1), its target
// (Parameter2) and the level it belongs to (Value).
public class AchievementLibrary
{
    [Serializable]
    public class Achievement
    {
        public int ID;
        public int Parameter1;
        public int Parameter2;
        public int Value;
    }

    [Serializable]
    private class Table
    {
        public Achievement[] achievements;
    }

    private static AchievementLibrary instance;

    public Dictionary<int, Achievement> DataDic;

    public static AchievementLibrary SingletonClass
    {
        get
        {
            if (instance == null)
            {
                Table table = JsonUtility.FromJson<Table>(Resources.Load<TextAsset>("Config/Achievements").text);
                instance = new AchievementLibrary { DataDic = table.achievements.ToDictionary(a => a.ID) };
            }
            return instance;
        }
    }
}
