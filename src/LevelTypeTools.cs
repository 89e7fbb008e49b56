using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

// The levels of the level map (the Level table's ids, in order) and the base level: the next level to play, kept in PlayerPrefs.
public static class LevelTypeTools
{
    private const string BaseLevelKey = "BaseLevel";

    public static List<int> GetLevels()
    {
        return LevelsData.staticDatas.datas.Select(level => level.LevelID).ToList();
    }

    public static int GetOrCreateLevel()
    {
        if (!PlayerPrefs.HasKey(BaseLevelKey))
        {
            SetBaseLevel(1);
        }
        return PlayerPrefs.GetInt(BaseLevelKey);
    }

    public static void SetBaseLevel(int level)
    {
        PlayerPrefs.SetInt(BaseLevelKey, level);
        PlayerPrefs.Save();
    }
}

public static class LevelHelper
{
    public static int getBaseLevel()
    {
        return LevelTypeTools.GetOrCreateLevel();
    }
}

// The level map's rows, read once from the Level table.
public class LevelsData
{
    public class LevelData
    {
        public int LevelID;
    }

    private static LevelsData loaded;

    public List<LevelData> datas;

    public static LevelsData staticDatas
    {
        get
        {
            if (loaded == null)
            {
                loaded = new LevelsData { datas = DBManager.Instance.Tables.Level.OrderBy(l => l.ID).Select(l => new LevelData { LevelID = l.ID }).ToList() };
            }
            return loaded;
        }
    }
}

// The game's values: SceneRange is the first level of the map and the number of levels on it.
public class GlobalValues : Singleton<GlobalValues>
{
    public class Game
    {
        public int[] SceneRange;
    }

    public Game GetGame()
    {
        List<int> levels = LevelTypeTools.GetLevels();
        return new Game { SceneRange = new[] { levels.Count > 0 ? levels[0] : 1, levels.Count } };
    }
}
