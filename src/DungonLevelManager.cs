using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

// The dungeon run as the map screen shows it: the cells by state, where the player stands, the
// boss's award, the time left, and the cell and level being entered.
public class DungonLevelManager : Singleton<DungonLevelManager>
{
    // What the dungeon gives: the boss's gold, and the talent points beside it.
    public class DungonLevelInfo
    {
        public BossAward BossAward;
        public List<BossAward> RewardList = new List<BossAward>();
    }

    // The cell kept locked (-1: none), the level about to be played and the cell it was entered from.
    public int LockCellID = -1;
    public int mPrepareLevelId;
    public int EnterCellID;

    private Dictionary<int, DungonCell> modelsOf;
    private readonly List<DungonCellController> cellList = new List<DungonCellController>();

    public DungonLevelInfo DungonInfo
    {
        get
        {
            DungonLevelInfo info = new DungonLevelInfo();
            DungonKindsDefine kind = GameTools.GetDungonKindDefine(DungonManager.Instance.bgHeight);
            if (kind != null)
            {
                info.BossAward = new BossAward { CurrencyType = 1, Amount = kind.fixedGoldAward };
                info.RewardList.Add(new BossAward { CurrencyType = 2, Amount = kind.talentAward });
            }
            return info;
        }
    }

    public List<int> reachedCellIDList
    {
        get { return CellIDs(DungonManager.DungonCellState.Passed); }
    }

    public List<int> brokenCellIDList
    {
        get { return CellIDs(DungonManager.DungonCellState.Select); }
    }

    public List<int> seeCellIDList
    {
        get { return CellIDs(DungonManager.DungonCellState.CanSee); }
    }

    private List<int> CellIDs(DungonManager.DungonCellState state)
    {
        Dictionary<int, DungonCell> dict = DungonManager.Instance.GetDungonDict();
        return dict == null ? new List<int>() : dict.Values.Where(c => c.state == state).Select(c => c.infoID).ToList();
    }

    // The player stands on the cell passed last, or on the standing (entry) cell before any.
    public int GetStandIndex()
    {
        var passed = DataManager.Manager<PlayerManager>().GetCurPlayer().PlayerDungon.PassDungon;
        if (passed.Count > 0)
        {
            return passed[passed.Count - 1];
        }
        DungonCell stand = DungonManager.Instance.GetDungonDict().Values.FirstOrDefault(c => c.state == DungonManager.DungonCellState.Stand);
        return stand != null ? stand.infoID : 0;
    }

    // The seconds left until the dungeon refreshes (none when its period never started).
    public int GetLeftTime()
    {
        long start = DataManager.Manager<PlayerManager>().GetCurPlayer().PlayerDungon.CurPrizeTalentTimestamp;
        return start == 0 ? 0 : DungonManager.DungonRefreshTime - (int)DataManager.Manager<ServerTimeSync>().CurServerTimestamp.subtract(start).TotalSeconds;
    }

    // The time left until the dungeon refreshes, as h:mm:ss.
    public string GetExpiredTimeStr()
    {
        int leftTime = GetLeftTime();
        return (leftTime / 3600).toStr("0") + ":" + (leftTime % 3600 / 60).toStr("00") + ":" + (leftTime % 60).toStr("00");
    }

    // One hidden cell view per cell of the map, made again when the map is built again; the map
    // screen shows copies of them.
    public List<DungonCellController> GetCellList()
    {
        Dictionary<int, DungonCell> dict = DungonManager.Instance.GetDungonDict();
        if (modelsOf != dict)
        {
            foreach (DungonCellController old in cellList)
            {
                Object.Destroy(old.gameObject);
            }
            cellList.Clear();
            foreach (DungonCell cell in dict.Values.OrderBy(c => c.infoID))
            {
                GameObject go = new GameObject("DungonCell" + cell.infoID);
                go.SetActive(false);
                DungonCellController model = go.AddComponent<DungonCellController>();
                model.InitData(cell);
                cellList.Add(model);
            }
            modelsOf = dict;
        }
        return cellList;
    }
}
