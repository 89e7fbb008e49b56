/*
 * Holds one node of the dungeon map and fills it from the DungonInfoDefine config row whose id it
 * is given. CreateCell copies the row's position and linked ids. It builds the broken set from the
 * row's own broken ids plus every id its links open, and the see set from the broken ids on the
 * same layer. Unless hasAllWeapon is set, a layer 0 cell also draws a level at once through
 * RandomLevel. DungonManager then reads linkCellIndex, brokenCellIndex and seeCellIndex to move
 * cells between Other, CanSee, Select, Stand and Passed as neighbours are passed. SetPassCell
 * restores Passed from a saved id list, and CompareTo lets lists of cells sort by infoID.
 */
using System.Collections.Generic;
using ProtoDefine;
using UnityEngine;
using quarolio;
using System.Linq;
using PureMVC.Interfaces;

/// <summary>
/// A new instance has state Passed, the enum's zero value, and null lists until CreateCell runs.
/// </summary>
public class DungonCell : System.IComparable<DungonCell>
{
    /// <summary>
    /// 怪物种类
    /// </summary>
    public int kindID;

    /// <summary>
    /// 对应怪物infoID
    /// </summary>
    public int infoID;

    ///<summary>
    /// 代表进行什么操作 进行中/未开启/已经通过 可攻打状态/可见状态才有倒计时 
    ///</summary>
    public DungonManager.DungonCellState state;

    /// <summary>
    /// 不同类型的 怪物 商店 关卡
    /// </summary>
    public DungonManager.DungonType dungonType;

    /// <summary>
    /// 关卡的ID
    /// </summary>
    public int levelID;


    /// <summary>
    /// 配置位置 用二维向量表示 z代表层 x代表排
    /// </summary>
    public Vector3 pos;

    /// <summary>
    /// 一个位置周围的关联关卡
    /// </summary>
    public List<int> linkCellIndex;

    /// <summary>
    /// 一个位置周围被打通的关卡 能进入这个位置 计算武器奖励的判断条件
    /// </summary>
    /// <value>The broken cell.</value>
    public List<int> brokenCellIndex;

    /// <summary>
    /// 同一行 可见的关卡 用于给其他位置使用 计算武器奖励
    /// </summary>
    public List<int> seeCellIndex;

    /// <summary>
    /// 武器关联的商店注意是否计算过随机数
    /// </summary>
    public int boxIndex;

    /// <summary>
    /// 本次生成的排行
    /// </summary>
    public int rowNum;

    public void CreateCell(int kid, int index, bool hasAllWeapon)
    {
        kindID = kid;
        infoID = index;
        // index must name an existing DungonInfoDefine row, because define is read below without a
        // null check.
        DungonInfoDefine define=DBManager.Instance.GetConfigById<DungonInfoDefine>(index);
        pos = define.pos;
        state = DungonManager.DungonCellState.Other;
        levelID = 0;
        dungonType = DungonManager.DungonType.Born;
        // The constructor copies openNumber into a new list, so later edits to linkCellIndex leave
        // the config row unchanged.
        linkCellIndex = new List<int>(define.openNumber);

        // Dropping ids that have no config row keeps the lookup in the loop below from returning
        // null, since linkDefine.openNumber is read without a check.
        linkCellIndex = linkCellIndex.Where(x => DBManager.Instance.GetConfigById<DungonInfoDefine>(x) != null).ToList();

        linkCellIndex.Sort();

        // The row's own broken ids come first. When brokenNumber is not empty,
        // brokenCellIndex.FirstOrDefault() is therefore its first entry, and DungonManager turns
        // that cell into a boss on a pass.
        brokenCellIndex = new List<int>(define.brokenNumber);

        foreach (int linkIndex in linkCellIndex)
        {
            DungonInfoDefine linkDefine = DBManager.Instance.GetConfigById<DungonInfoDefine>(linkIndex);

            // Every id opened by a linked cell joins the broken set once. For example, links
            // opening {3003} and {3003, 3004} add 3003 and 3004. Repeats that are already inside
            // brokenNumber itself are not removed.
            foreach (int freeIndex in linkDefine.openNumber)
            {
                if (!brokenCellIndex.Contains(freeIndex))
                {
                    brokenCellIndex.Add(freeIndex);
                }
            }
        }

        seeCellIndex = new List<int>();

        foreach (int freeIndex in brokenCellIndex)
        {
            DungonInfoDefine freeDefine = DBManager.Instance.GetConfigById<DungonInfoDefine>(freeIndex);
            // Only broken ids whose row sits on this cell's layer enter seeCellIndex. A cell at z
            // 2 sees broken cells at z 2, not those at z 1 or 3.
            if (freeDefine != null && freeDefine.pos.z == pos.z && !seeCellIndex.Contains(freeIndex))
            {
                seeCellIndex.Add(freeIndex);
            }
        }

        // These four ids get 3009 appended without the duplicate check used above. Because
        // seeCellIndex is already built, 3009 never enters seeCellIndex here.
        if (index == 3004 || index == 3005 || index == 3006 || index == 3007)
        {
            brokenCellIndex.Add(3009);
        }

        // A layer 0 cell drawn here ends in Select with a level. With hasAllWeapon set it stays
        // Other, with levelID 0 and type Born.
        if (pos.z == 0 && !hasAllWeapon)
        {
            RandomLevel();
        }

        // The config's sort fixes a bullet box or a gun factory.
        if (define.sort == (int)DungonManager.DungonType.GunFactory || define.sort == (int)DungonManager.DungonType.Bullet)
        {
            // This runs after RandomLevel, so a layer 0 box or factory keeps its drawn levelID and
            // Select state but takes the type from the config.
            dungonType = (DungonManager.DungonType)define.sort;
        }
    }

    /// <summary>
    /// 地牢中可能会有商店 初始化 显示出商店生成的武器 是站立的
    /// </summary>
    public void StandCell()
    {
        state = DungonManager.DungonCellState.Stand;
    }

    /// <summary>
    /// 判断当前层生成随机武器库
    /// </summary>
    public void RandomLevel()
    {
        // WeaponLevel must be 1, 2 or 3, or the lookup throws. levelID is one of the weapon level's
        // ten levels: level 2 gives 11..20. LevelDefineDict must hold keys 1 to 30.
        int lv = DataManager.Manager<PlayerManager>().GetCurPlayer().PlayerDungon.WeaponLevel;
        // kindID must name an existing kind define; its dungonType becomes this cell's type at the
        // end.
        DungonKindsDefine defineKindDefine = GameTools.GetDungonKindDefine(kindID);
        Dictionary<int, List<LevelDefine>> weaponLevel = new Dictionary<int, List<LevelDefine>>
        {
            {1,new List<LevelDefine>(){
                quarolio.LevelSys.Instance().LevelDefineDict[1],quarolio.LevelSys.Instance().LevelDefineDict[2],
                quarolio.LevelSys.Instance().LevelDefineDict[3],quarolio.LevelSys.Instance().LevelDefineDict[4],
                quarolio.LevelSys.Instance().LevelDefineDict[5],quarolio.LevelSys.Instance().LevelDefineDict[6],
                quarolio.LevelSys.Instance().LevelDefineDict[7],quarolio.LevelSys.Instance().LevelDefineDict[8],
                quarolio.LevelSys.Instance().LevelDefineDict[9],quarolio.LevelSys.Instance().LevelDefineDict[10]
            }},
            {2,new List<LevelDefine>(){
                quarolio.LevelSys.Instance().LevelDefineDict[11],quarolio.LevelSys.Instance().LevelDefineDict[12],
                quarolio.LevelSys.Instance().LevelDefineDict[13],quarolio.LevelSys.Instance().LevelDefineDict[14],
                quarolio.LevelSys.Instance().LevelDefineDict[15],quarolio.LevelSys.Instance().LevelDefineDict[16],
                quarolio.LevelSys.Instance().LevelDefineDict[17],quarolio.LevelSys.Instance().LevelDefineDict[18],
                quarolio.LevelSys.Instance().LevelDefineDict[19],quarolio.LevelSys.Instance().LevelDefineDict[20]
            }},
            {3,new List<LevelDefine>(){
                quarolio.LevelSys.Instance().LevelDefineDict[21],quarolio.LevelSys.Instance().LevelDefineDict[22],
                quarolio.LevelSys.Instance().LevelDefineDict[23],quarolio.LevelSys.Instance().LevelDefineDict[24],
                quarolio.LevelSys.Instance().LevelDefineDict[25],quarolio.LevelSys.Instance().LevelDefineDict[26],
                quarolio.LevelSys.Instance().LevelDefineDict[27],quarolio.LevelSys.Instance().LevelDefineDict[28],
                quarolio.LevelSys.Instance().LevelDefineDict[29],quarolio.LevelSys.Instance().LevelDefineDict[30]
            }},

        };

        List<LevelDefine> levels = weaponLevel[lv];
        // Random.Range with int arguments excludes its upper bound, so rand is 1 to 10 for a
        // ten-entry list. At weapon level 2, rand 4 picks LevelDefineDict[14].ID.
        int rand = UnityEngine.Random.Range(1, levels.Count + 1);
        levelID = levels[rand - 1].ID;
        // A drawn cell becomes open to attack, whatever state it had before.
        state = DungonManager.DungonCellState.Select;
        // The type comes from the map kind, not from this cell's own row, unless the sort override
        // in CreateCell replaces it afterwards.
        dungonType = (DungonManager.DungonType)defineKindDefine.dungonType;
    }

    /// <summary>
    /// 恢复通关的记录的地牢关卡 地牢通关后 存放下次通关获得随机武器
    /// </summary>
    /// <param name="passDungon">Pass dungon.</param>
    public void SetPassCell(Google.Protobuf.Collections.RepeatedField<int> passDungon)
    {
        // Cells missing from the list keep their current state; nothing is moved back.
        if (passDungon.Contains(infoID))
        {
            state = DungonManager.DungonCellState.Passed;
        }
    }

    // A dead end: linked to one cell at most.
    public bool IsEndPoint()
    {
        return linkCellIndex.Count <= 1;
    }

    public bool IsOneOfLink(int cellInfoID)
    {
        return linkCellIndex.Contains(cellInfoID);
    }

    // Cells sort by their info id.
    public int CompareTo(DungonCell other)
    {
        return infoID.CompareTo(other.infoID);
    }
}
