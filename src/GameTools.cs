using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using quarolio;
using UnityEngine;

// Shared lookups of the dungeon and weapon screens: config rows, weighted draws, icons and the common ad.
public static class GameTools
{
    public static DungonKindsDefine GetDungonKindDefine(int kindID)
    {
        return DBManager.Instance.Tables.GetDungonKindsByID(kindID);
    }

    // The player's dungeon keeps the kind it was built from as its map id; a player with none yet
    // (map id 0) starts with the first kind.
    public static DungonKindsDefine GetDungonKindDefineByMapID()
    {
        return GetDungonKindDefineByMapID(DataManager.Manager<PlayerManager>().GetCurPlayer().PlayerDungon.MapID);
    }

    public static DungonKindsDefine GetDungonKindDefineByMapID(int mapID)
    {
        return mapID == 0 ? DBManager.Instance.Tables.DungonKinds.FirstOrDefault() : GetDungonKindDefine(mapID);
    }

    public static WeaponDefine GetWeaponDefine(int weaponID)
    {
        return DBManager.Instance.Tables.GetWeaponByid(weaponID);
    }

    public static GlobalConfigDefine GetConfigById(int id)
    {
        return DBManager.Instance.GetConfigById<GlobalConfigDefine>(id);
    }

    public static T CastJsonStr2Arr<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }

    // The rows of the table of T whose type is the given one; none when no table holds T.
    public static List<T> GetConfigByType<T>(int type) where T : class
    {
        FieldInfo table = typeof(TableData).GetFields().FirstOrDefault(f => f.FieldType == typeof(List<T>));
        FieldInfo typeField = typeof(T).GetField("type");
        if (table == null)
        {
            return new List<T>();
        }
        return ((List<T>)table.GetValue(DBManager.Instance.Tables)).Where(row => (int)typeField.GetValue(row) == type).ToList();
    }

    // Draws one item by weight and hands it to onPick. An item weighs weightOf(item, from, to) over
    // its share of the running total, and at least bottomOf(item).
    public static void WeightSumLoad<T>(List<T> items, Action<T> onPick, Func<T, int, int, int> weightOf, Func<T, int> bottomOf)
    {
        int total = 0;
        List<int> weights = new List<int>();
        foreach (T item in items)
        {
            int weight = Math.Max(weightOf(item, total, total + bottomOf(item)), bottomOf(item));
            weights.Add(weight);
            total += weight;
        }
        int roll = UnityEngine.Random.Range(0, total);
        for (int i = 0; i < items.Count; i++)
        {
            if (roll < weights[i])
            {
                onPick(items[i]);
                return;
            }
            roll -= weights[i];
        }
    }

    // The dungeon reward weapons (those with draw weights) open at a tier: grades below it.
    public static List<WeaponDefine> GetWeaponDefinesByCategory(WeaponDefine.WeaponType category)
    {
        return DBManager.Instance.Tables.Weapon.Where(w => w.DungonProb != null && w.grade < (int)category).ToList();
    }

    public static Sprite GetAtlasSpriteIcon(WeaponDefine weapon)
    {
        return Resources.Load<Sprite>("WeaponIcon/" + weapon.srcName);
    }

    public static Sprite GetWeaponGradeSprite(Global.WeaponGrade grade)
    {
        return Resources.Load<Sprite>("WeaponGrade/" + grade);
    }

    // Shows a rewarded video; the callback is told whether it rewarded, and its reward and amount.
    public static void playCommonAd(Action<bool, string, int> callback)
    {
        Advertisements.Instance.ShowRewardedVideo(new AdParam { Pos = "Dungon" }, callback);
    }

    // The gold a level's rewards hold.
    public static int GetGold(LevelDefine level)
    {
        return level.Award.Where(a => a.CurrencyType == 1).Sum(a => a.Amount);
    }

    public static T GetConfig<T>(string key) where T : LocalConfigDefine, new()
    {
        return new T { key = key, value = AW.Module.Language.Get(key) };
    }
}
