/*
 * Every stage lookup goes through GetStage, which parses the stage table on its first call and
 * keeps it. Create and GetWeaponTabCount fall back to stage type 1 and zero tabs when a stage id
 * is not in the table.
 */
using System;
using System.Linq;
using UnityEngine;

public enum MAP_TYPE
{
    NORMAL
}

// A stage of a map, with its settings from Config/MapStages: its stage type, the weapon types its weapon tabs
// allow, and its trial weapon (none when WeaponID is 0).
public class MapData
{
    [Serializable]
    public class StageInfo
    {
        public int StageID;
        public int StageType = 1;
        public string[] Weapons;
        public int WeaponID;
        public int TrialId;
        public int[] Weight;
        public string[] ConstrainF;
    }

    [Serializable]
    public class StageTable
    {
        public StageInfo[] stages;
    }

    /// <summary>
    /// Shared by every MapData. GetStage fills it once and never reloads it.
    /// </summary>
    private static StageTable table;

    public int MapType;
    public int StageID;
    public int StageType = 1;

    public static MapData Create(int mapType, int stageId)
    {
        StageInfo stage = GetStage(stageId);
        return new MapData { MapType = mapType, StageID = stageId, StageType = stage != null ? stage.StageType : 1 };
    }

    public static StageInfo GetTrialStageInfo(MapData map)
    {
        return GetStage(map.StageID);
    }

    public static int GetWeaponTabCount(int stageId)
    {
        StageInfo stage = GetStage(stageId);
        return stage != null ? stage.Weapons.Length : 0;
    }

    public static StageInfo GetStage(int stageId)
    {
        if (table == null)
        {
            table = JsonUtility.FromJson<StageTable>(Resources.Load<TextAsset>("Config/MapStages").text);
        }
        // If two stages share an id, the first one listed wins. An unknown id gives null.
        return table.stages.FirstOrDefault(s => s.StageID == stageId);
    }
}
