/*
 * Builds and drives the dungeon map, a dictionary of DungonCell keyed by infoID and created from
 * the config rows of the current map kind. BuildDungon can first run RefreshDungon, which resets
 * the shop lists, the saved pass list, the map id and the period timestamp. It then creates every
 * cell, replays the saved passes through RefreshDungonCellData, finds the final boss cell and, on
 * success, adds a start cell from row 29. Each Finish method passes a cell through
 * RefreshDungonCellData, which opens its links and may turn a broken cell into a boss, then
 * records progress on the player through RecordDungonProgress. The remaining methods draw boss
 * awards and reward weapons from weighted config tables, and most of them need dungonDict built
 * first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoDefine;
using System.Linq;
using quarolio;
using System.Text;
using HedgehogTeam.EasyTouch;
using VELVEREN.Data;
using quarolio.data;

public class DungonManager : Singleton<DungonManager>
{
    /// <summary>
    /// Values start at 1 and are cast from config numbers, such as define.sort (3 is GunFactory, 4
    /// is Bullet) and a kind define's dungonType. Born marks a cell that has no drawn level.
    /// </summary>
    public enum DungonType
    {
        Sniper = 1,
        Shotgun,
        GunFactory,
        Bullet,
        BossSniper,
        BossShootgun,
        Born
    }

    /// <summary>
    /// Passed is 0, so an unset state field reads as Passed.
    /// </summary>
    public enum DungonCellState
    {
        Passed = 0,
        Stand,    //正在进行
        Select,   //选中，有倒计时
        CanSee,   //可见未达到解锁条件
        Other     // 不可见且未达到 CanSee
    }

    public const int DungonInitBulletCount = 5;
    public const int DungonGunFactoryShowCount = 4;
    /// <summary>
    /// 172800 seconds is 48 hours.
    /// </summary>
    public const int DungonRefreshTime = 172800;
    public const int DungonBulletPerGun = 10;
    public const int DungonGunFactoryCount = 4;
    public const int DungonGunFactoryPerKind = 2;

    //当前是否是地牢，不是地牢为3跳
    public bool IsDungon;

    //备份 kind id，知道是boss层还是普通地牢层
    public int bgHeight = 0;

    /// <summary>
    /// Keyed by DungonCell.infoID. It is null until the first BuildDungon, and every build replaces
    /// it with a new dictionary.
    /// </summary>
    Dictionary<int, DungonCell> dungonDict;

    /// <summary>
    /// IsPassFinalBoss reads this id. It keeps its earlier value when no level define matches the
    /// current kind.
    /// </summary>
    int mFinalBossInfoID;
    /// <summary>
    /// Set by GetWeaponCount at the end of a successful build, and read by IsEmptyBullet.
    /// </summary>
    int mSniperCount;
    int mShootgunCount;

    // The UI id of the error message box.
    public const int messageBoxID = 1001;

    // While locked (an ad is playing for bullets) the map takes no taps.
    public bool IsMapLocked;

    public Dictionary<int, DungonCell> GetDungonDict()
    {
        // This returns the live dictionary, so changes made through it change the manager's map.
        return dungonDict;
    }

    public T GetDataManager<T>() where T : class, new()
    {
        return DataManager.Manager<T>();
    }

    public void lockMap(bool isLock)
    {
        IsMapLocked = isLock;
    }

    /// <summary>
    /// Records how the battle of the entered cell ended; a won battle finishes the cell.
    /// </summary>
    public void FailureStatistics(bool isWin)
    {
        // The result belongs to the cell the player entered, as DungonLevelManager reports it.
        int cellInfoID = DungonLevelManager.Instance.EnterCellID;
        GameCenter.fcAnalysisMang.sendEvent(isWin ? "dungeon_win" : "dungeon_fail", kv => kv.set("map_no", bgHeight).set("infoID", cellInfoID));
        // A loss, or an id that is not on the current map, only sends the analytics event.
        if (isWin && dungonDict != null && dungonDict.ContainsKey(cellInfoID))
        {
            FinishBattleLevelCell(cellInfoID);
        }
    }

    /// <summary>
    /// Returns true only when a start cell was added. Every false return leaves IsDungon as it was.
    /// </summary>
    public bool BuildDungon(bool refresh)
    {
        DungonKindsDefine dungonKind = GameTools.GetDungonKindDefineByMapID();

        //获取到地牢
        if (dungonKind == null)
        {
            return false;
        }

        // bgHeight keeps the kind id for later lookups in GenerateBossAward, FinishBulletCell and
        // the settle panel text.
        bgHeight = dungonKind.ID;

        //开始生成随机地牢
        List<DungonInfoDefine> dungonInfoDefineList = DBManager.Instance.GetDungonInfoList(dungonKind.dungonCategory);

        if (dungonInfoDefineList == null)
        {
            return false;
        }

        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();

        dungonDict = new Dictionary<int, DungonCell>();
        PlayerDungon playerDungonTmp = player.PlayerDungon;

        if (refresh)
        {
            // What survives the refresh is its side effects: the cleared shop and pass lists, the
            // saved MapID and the new period timestamp.
            RefreshDungon();
            // RefreshDungon fills the map itself; it is built afresh below, or every cell would be added twice.
            dungonDict = new Dictionary<int, DungonCell>();
        }

        // When HasAllWeapon is true, layer 0 cells skip drawing a level in CreateCell.
        bool hasAllWeapon = DataManager.Manager<BlackShopManager>().HasAllWeapon();

        foreach (DungonInfoDefine define in dungonInfoDefineList)
        {
            DungonCell dungonCell = new DungonCell();
            dungonCell.CreateCell(dungonKind.ID, define.ID, hasAllWeapon);
            // Add throws on a repeated infoID, so rows of one category need distinct ids.
            dungonDict.Add(dungonCell.infoID, dungonCell);
        }

        // The saved passes are made again in their order, so progress survives a rebuild: each
        // passes its cell, opens the cells beyond it and makes its boss, as the win did.
        foreach (int passID in playerDungonTmp.PassDungon)
        {
            // Replaying goes through RefreshDungonCellData, which draws a level for each Born
            // neighbour it opens, so opened cells get new random levels on every rebuild.
            RefreshDungonCellData(passID, DungonCellState.Passed);
        }

        // GoldLevel and GoldLevelCon are read as parallel lists. With GoldLevel [4, 5] and Num 5
        // the index is 1, so GoldLevelCon[1] becomes mFinalBossInfoID.
        quarolio.LevelDefine levelDefine = LevelSys.Instance().LevelDefineDict.Values.FirstOrDefault(x => x.KillReward == 1 && x.GoldLevel.Contains(dungonKind.Num));

        if (levelDefine != null)
        {
            mFinalBossInfoID = levelDefine.GoldLevelCon[levelDefine.GoldLevel.IndexOf(dungonKind.Num)];
        }

        // Five-layer maps are entered through one cell: the kind 5 dead end on the top layer (z 4)
        // with the smallest infoID after Sort. Every cell got kindID = dungonKind.ID, so the
        // kindID test passes only when this kind's ID is 5. The list must not be empty, because
        // index 0 is read.
        if (dungonKind.Layer == 5)
        {
            IsDungon = true;

            List<DungonCell> kind5CellList = new List<DungonCell>();

            foreach (DungonCell cell in dungonDict.Values)
            {
                if (cell.pos.z == dungonKind.Layer - 1 && cell.kindID == 5 && cell.IsEndPoint())
                {
                    kind5CellList.Add(cell);
                }
            }

            kind5CellList.Sort();

            DungonCell bornPoint = new DungonCell();
            // The start cell uses row 29 and kind 50. Row 29 must exist and must not be in the
            // category list, or the Add below throws. The chosen entry cell is appended to the
            // row's own links.
            bornPoint.CreateCell(50, 29, hasAllWeapon);
            bornPoint.dungonType = DungonType.Born;
            bornPoint.state = DungonCellState.Stand;
            bornPoint.levelID = 0;
            bornPoint.linkCellIndex.Add(kind5CellList[0].infoID);

            dungonDict.Add(bornPoint.infoID, bornPoint);
            GetWeaponCount();
            return true;
        }

        // On other maps, each cell on layer Layer - 2 must be linked from some cell on the top
        // layer. The first one without such a link stops the build with false, after its links are
        // cleared and the saved BrokenDungon ids are added to its broken list. That map stays in
        // dungonDict with no start cell.
        foreach (DungonCell lastCell in dungonDict.Values.OrderByDescending(x => x.pos.z))
        {
            if (lastCell.pos.z == dungonKind.Layer - 2)
            {
                var cells = dungonDict.Select(x => x.Value).Where(y => y.pos.z == dungonKind.Layer - 1 && y.IsOneOfLink(lastCell.infoID));

                if (cells.Count() == 0)
                {
                    lastCell.linkCellIndex.Clear();
                    lastCell.brokenCellIndex.AddRange(playerDungonTmp.BrokenDungon);
                    return false;
                }
            }
        }

        IsDungon = true;

        DungonCell startPoint = new DungonCell();
        startPoint.CreateCell(50, 29, hasAllWeapon);
        startPoint.dungonType = DungonType.Born;
        startPoint.state = DungonCellState.Stand;
        startPoint.levelID = 0;
        // Every layer 0 row of the category is appended to the start cell's links.
        foreach (DungonInfoDefine define in dungonInfoDefineList.Where(x => x.pos.z == 0))
        {
            startPoint.linkCellIndex.Add(define.ID);
        }
        dungonDict.Add(startPoint.infoID, startPoint);

        GetWeaponCount();

        return true;
    }

    /// <summary>
    /// 记录weaponRootCell 有没有通过 boss
    /// </summary>
    /// <returns></returns>
    public bool IsPassFinalBoss()
    {
        DungonCell cell;
        // Returns false when the final boss id is not on this map.
        return dungonDict.TryGetValue(mFinalBossInfoID, out cell) && cell.state == DungonCellState.Passed;
    }

    /// <summary>
    /// 刷新商店处理
    /// </summary>
    private void RefreshDungon()
    {
        int fragment = 0;
        int gunFactoryIndex = 0;
        if (dungonDict != null)
        {
            // This fills the map passed in, and BuildDungon replaces it again after this method
            // returns.
            dungonDict.Clear();
        }
        BlackShopManager blackShopMgr = GameCenter.fcData.Manager<BlackShopManager>();
        // The four shop lists start empty for the new period, and GunOrderList is refilled below.
        blackShopMgr.GunOrderList.Clear();
        blackShopMgr.ProvideSpecialItemd.Clear();
        blackShopMgr.WeaponOrderList.Clear();
        blackShopMgr.StoreSpecialItem.Clear();
        PlayerInfo player = GameCenter.fcData.Manager<PlayerManager>().GetCurPlayer();
        // The kind comes from the player's saved MapID, and MapID is written back from it at the
        // end.
        DungonKindsDefine dungonKind = GameTools.GetDungonKindDefineByMapID(player.PlayerDungon.MapID);
        List<DungonInfoDefine> dungonInfoDefineList = DBManager.Instance.GetDungonInfoList(dungonKind.dungonCategory);
        // A new period starts a new map: the cells passed in the last one are not kept.
        player.PlayerDungon.PassDungon.Clear();

        // A kind with Num 1 keeps every non-factory cell standing with no level. Other kinds draw
        // a level for every non-factory cell.
        if (dungonKind.Num == 1)
        {
            fragment = LocalConfig.fragment;
            LocalConfig.GetConfig();
            int leveId = LocalConfig.leveId;
            GlobalConfigDefine config = GameTools.GetConfigById(8003);
            // When global row 8003 exists, its JSON int array gives the gun order and takes the
            // place of the order tables.
            if (config != null)
            {
                List<int> gunOrderList = GameTools.CastJsonStr2Arr<List<int>>(config.initValue);

                for (int i = 0; i < gunOrderList.Count; i++)
                {
                    blackShopMgr.GunOrderList.Add(gunOrderList[i]);
                }
            }
            else
            {
                // leveId 0 reads dungeon_shop_order and any other value reads gun_main_shop_order,
                // taking type 1 rows in their listed order.
                if (leveId == 0)
                {
                    List<dungeon_shop_order> configs = GameTools.GetConfigByType<dungeon_shop_order>(1);
                    for (int i = 0; i < configs.Count; i++)
                    {
                        blackShopMgr.GunOrderList.Add(configs[i].shop_order);
                    }
                }
                else
                {
                    List<gun_main_shop_order> configs = GameTools.GetConfigByType<gun_main_shop_order>(1);
                    for (int i = 0; i < configs.Count; i++)
                    {
                        blackShopMgr.GunOrderList.Add(configs[i].shop_order);
                    }
                }
            }
            foreach (DungonInfoDefine define in dungonInfoDefineList)
            {
                DungonCell dungonCell = new DungonCell();
                // sort 3 is GunFactory. Factories get boxIndex 0, 1, 2 and so on, counting in
                // config order across the whole list.
                if (define.sort == 3)
                {
                    dungonCell.CreateCell(dungonKind.ID, define.ID, false);
                    dungonCell.boxIndex = gunFactoryIndex;
                    gunFactoryIndex++;
                    dungonDict.Add(dungonCell.infoID, dungonCell);
                }
                else
                {
                    dungonCell.CreateCell(dungonKind.ID, define.ID, false);
                    dungonCell.levelID = 0;
                    dungonCell.dungonType = DungonType.Born;
                    dungonCell.state = DungonCellState.Stand;
                    dungonCell.SetPassCell(player.PlayerDungon.PassDungon);
                    dungonDict.Add(dungonCell.infoID, dungonCell);
                }
            }
        }
        else
        {
            fragment = 0;
            // Any kind other than Num 1 clears LocalConfig.weaponId and saves LocalConfig.
            LocalConfig.weaponId = 0;
            LocalConfig.RecordConfig();
            GlobalConfigDefine config = GameTools.GetConfigById(8003);
            if (config != null)
            {
                List<int> gunOrderList = GameTools.CastJsonStr2Arr<List<int>>(config.initValue);

                for (int i = 0; i < gunOrderList.Count; i++)
                {
                    blackShopMgr.GunOrderList.Add(gunOrderList[i]);
                }
            }
            else
            {
                List<weapon_main_shop_order> configs = GameTools.GetConfigByType<weapon_main_shop_order>(1);
                for (int i = 0; i < configs.Count; i++)
                {
                    blackShopMgr.GunOrderList.Add(configs[i].shop_order);
                }
            }

            foreach (DungonInfoDefine define in dungonInfoDefineList)
            {
                DungonCell dungonCell = new DungonCell();
                dungonCell.CreateCell(dungonKind.ID, define.ID, false);
                if (define.sort == 3)
                {
                    dungonCell.boxIndex = gunFactoryIndex;
                    gunFactoryIndex++;
                }
                else
                {
                    // For every layer, this draw replaces whatever CreateCell set. A drawn levelID
                    // of 0 falls back to a standing Born cell.
                    dungonCell.RandomLevel();
                    if (dungonCell.levelID == 0)
                    {
                        dungonCell.dungonType = DungonType.Born;
                        dungonCell.state = DungonCellState.Stand;
                    }
                }
                dungonCell.SetPassCell(player.PlayerDungon.PassDungon);
                dungonDict.Add(dungonCell.infoID, dungonCell);
            }
        }
        player.PlayerDungon.MapID = dungonKind.ID;
        // The refresh period (DungonRefreshTime) counts from now.
        player.PlayerDungon.CurPrizeTalentTimestamp = DataManager.Manager<ServerTimeSync>().CurServerTimestamp;
        // The new MapID, timestamp and cleared pass list are sent before the shop records its
        // part.
        DataManager.Instance.OnlySendUpdatePlayersInfo(player);
        GameCenter.fcData.Manager<BlackShopManager>().RecordPlayerDungon();
    }

    public void FinishBulletCell(int infoID)
    {
        // The pass runs first, so the boss conversion and opened links are in place before the
        // BuildDungonMap event goes out.
        RefreshDungonCellData(infoID, DungonCellState.Passed);

        // infoID must be on the map, because this indexer throws for a missing id.
        DungonType curDungonType = dungonDict[infoID].dungonType;

        DEventSys.Instance.SendEvent("BuildDungonMap");

        DungonManager.Instance.RecordDungonProgress(infoID);

        if (curDungonType == DungonType.BossSniper || curDungonType == DungonType.BossShootgun)
        {
            BlackShopManager sp = DungonManager.Instance.GetDataManager<BlackShopManager>();

            LevelSys levelSys = null;
            LevelDefine levelDefine = null;
            // In dungeon mode the level define is looked up by the kind's Num, and otherwise by
            // LevelSys's current level. It must be found, because levelDefine is read below
            // without a check.
            if (DungonManager.Instance.IsDungon)
            {
                DungonKindsDefine dungonKind = GameTools.GetDungonKindDefine(bgHeight);
                DBManager.Instance.TryGetDefine<LevelDefine>(dungonKind.Num, out levelDefine);
            }
            else
            {
                levelSys = GameCenter.fcData.Manager<LevelSys>();
                levelSys.LevelDefineDict.TryGetValue(levelSys.CurLevel, out levelDefine);
            }
            PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
            Debug.Log("Passed Boss: " + levelDefine.DungonKind);

            switch (curDungonType)
            {
                case DungonType.BossSniper:
                    // boss 通关记录 payerinfo的variable
                    player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.SniperDungonBossPass] = 1;
                    break;
                case DungonType.BossShootgun:
                    player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.ShootgunDungonBossPass] = 1;
                    break;

            }
            DataManager.Instance.OnlySendUpdatePlayersInfo(player);

            // A boss pass resets stone to 0 and refills dungonGetHp from the level's Fixnum. A
            // level without Fixnum leaves dungonGetHp empty.
            sp.stone = 0;
            sp.dungonGetHp.Clear();
            if (levelDefine.Fixnum != null)
            {
                foreach (var num in levelDefine.Fixnum)
                {
                    sp.dungonGetHp.Add(num);
                }
            }
            if (curDungonType == DungonType.BossShootgun)
            {
                sp.dungonBossStore = new List<shopItem>();
                sp.dungonBossStoreOriginID = new List<int>();
                // dungonBossStoreOriginID stays parallel to dungonBossStore. Entry i holds the
                // original_id of Item[i] from weapon_main_shop_order, or 0 when that row is
                // missing. The first 12 items are marked choice.
                for (int i = 0; i < levelDefine.Item.Count; ++i)
                {
                    shopItem temp = new shopItem();
                    temp.ID = levelDefine.Item[i];
                    temp.isSell = false;
                    temp.isHistory = false;
                    temp.types = 1;
                    temp.level = (int)BlackShopLevel.BSL_HIGH;
                    if (i < 12)
                    {
                        temp.choice = true;
                    }

                    sp.dungonBossStore.Add(temp);

                    weapon_main_shop_order shopOrderConfig = DBManager.Instance.GetConfigById<weapon_main_shop_order>(levelDefine.Item[i]);
                    if (shopOrderConfig != null)
                    {
                        sp.dungonBossStoreOriginID.Add(shopOrderConfig.original_id);
                    }
                    else
                    {
                        sp.dungonBossStoreOriginID.Add(0);
                    }
                }
            }
            else
            {
                // A sniper boss only replaces the sniper boss store with an empty list.
                sp.dungonSniperBossStore = new List<shopItem>();
            }
        }
    }

    public void FinishGunFactoryCell(int weaponID, int infoID)
    {
        RefreshDungonCellData(infoID, DungonCellState.Passed);

        LRDebug.Log("武器工厂结束 " + RefreshDungonCellData(infoID, DungonCellState.Passed).levelID);

        DEventSys.Instance.SendEvent("BuildDungonMap");


        DungonManager.Instance.RecordDungonProgress(infoID);

        BlackShopManager sp = DungonManager.Instance.GetDataManager<BlackShopManager>();
        PlayerInfo player = GameCenter.fcData.Manager<PlayerManager>().GetCurPlayer();
        // A Shotgun cell adds to the sniper shop counter. In dungeon mode a GunFactory cell takes
        // one from the sniper shop counter; RecordDungonProgress counted it in the shotgun shop
        // counter.
        switch (dungonDict[infoID].dungonType)
        {
            case DungonType.Shotgun:
                player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.SniperDungonShopPass]++;
                break;
            case DungonType.GunFactory:
                if (DungonManager.Instance.IsDungon)
                {
                    player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.SniperDungonShopPass]--;
                }
                break;
            default:
                break;
        }
        DataManager.Instance.OnlySendUpdatePlayersInfo(player);
        // RefreshDungon empties ProvideSpecialItemd at the start of the next period.
        GameCenter.fcData.Manager<BlackShopManager>().ProvideSpecialItemd.Add(weaponID);
    }

    public void FinishBattleLevelCell(int infoID)
    {
        RefreshDungonCellData(infoID, DungonCellState.Passed);

        DEventSys.Instance.SendEvent("BuildDungonMap");

        DungonManager.Instance.RecordDungonProgress(infoID);

        // RecordDungonProgress counted the pass; a boss won pays its award.
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        BossAward award = GenerateBossAward(infoID);
        if (award != null)
        {
            DataMgr.Purse.AddCoin(award.gold);
            player.TalentPoint += award.talentNum;
            // The weapons and equipment drawn for it are given too.
            foreach (weaponAward wa in award.awardWeapon)
            {
                ItemManager.Instance.InItProp((int)Global.ItemType.Weapon, wa.id, wa.count, false);
            }
            foreach (equipAward ea in award.awardEquip)
            {
                ItemManager.Instance.InItProp((int)Global.ItemType.Equipment, ea.id, ea.count, false);
            }
        }
        DataManager.Instance.OnlySendUpdatePlayersInfo(player);
    }

    /// <summary>
    /// 每完成一个地牢关卡，记录地下城进度
    /// </summary>
    /// <param name="infoID">Info I.</param>
    void RecordDungonProgress(int infoID)
    {
        PlayerInfo player = GameCenter.fcData.Manager<PlayerManager>().GetCurPlayer();

        // Counts Passed and Stand cells after the pass, so standing cells such as the start cell
        // count too. Three passed cells plus the start cell give 4.
        player.PlayerDungon.passCellCount = GetDungonDict().Count((result) => result.Value.state == DungonCellState.Passed || result.Value.state == DungonCellState.Stand);

        Debug.Log("通关数 " + player.PlayerDungon.passCellCount);

        DungonCell passCell = dungonDict[infoID];

        // The id is appended without a duplicate check, and BuildDungon replays this list in
        // order.
        player.PlayerDungon.PassDungon.Add(infoID);

        // 记录下城分数
        DungonKindsDefine dungonKind = GameTools.GetDungonKindDefineByMapID(player.PlayerDungon.MapID);
        // DungonDepth keeps the highest Num reached.
        if (dungonKind.Num > player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.DungonDepth])
        {
            player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.DungonDepth] = dungonKind.Num;
        }
        // Counters follow the passed cell's own type. Boss types set their boss flag and also add
        // to the plain pass counter, and a boss with levelID 25 sets sland_unlock. Bullet and Born
        // cells add nothing.
        switch (passCell.dungonType)
        {
            case DungonType.Sniper:
                player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.SniperDungonPass]++;
                break;
            case DungonType.Shotgun:
                player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.ShootgunDungonPass]++;
                break;
            case DungonType.BossSniper:
                player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.SniperDungonBossPass] = 1;
                player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.SniperDungonPass]++;
                switch (passCell.levelID)
                {
                    case 25:
                        player.PlayerSystemDatas["sland_unlock"] = "1";
                        break;
                }
                break;
            case DungonType.BossShootgun:
                player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.ShootgunDungonBossPass] = 1;
                player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.ShootgunDungonPass]++;
                switch (passCell.levelID)
                {
                    case 25:
                        player.PlayerSystemDatas["sland_unlock"] = "1";
                        break;
                }
                break;
            case DungonType.GunFactory:
                player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.ShootgunDungonShopPass]++;
                break;
        }

        DataManager.Instance.OnlySendUpdatePlayersInfo(player);

        GameCenter.fcAnalysisMang.sendEvent("dungeon", kv => kv.set("map_no", player.PlayerDungon.MapID).set("infoID", infoID));
    }

    private void GetWeaponCount()
    {
        // Boss cells are not counted. Since this runs after the passes are replayed, cells already
        // turned into bosses are left out.
        mSniperCount = 0;
        mShootgunCount = 0;
        foreach (DungonCell cell in dungonDict.Values)
        {
            if (cell.dungonType == DungonType.Sniper)
            {
                mSniperCount++;
            }
            else if (cell.dungonType == DungonType.Shotgun)
            {
                mShootgunCount++;
            }
        }
    }

    /// <summary>
    /// Returns null when the map is not built or the infoID is absent, else infoID's own cell.
    /// </summary>
    public DungonCell RefreshDungonCellData(int infoID, DungonCellState newState)
    {
        if (dungonDict == null)
        {
            return null;
        }
        DungonCell aimCell;
        if (!dungonDict.TryGetValue(infoID, out aimCell))
        {
            return null;
        }
        aimCell.state = newState;

        //判断是否是boss 如果是boss进行特殊处理
        if (newState == DungonCellState.Passed)
        {
            switch (aimCell.dungonType)
            {
                case DungonType.Sniper:
                case DungonType.Shotgun:
                case DungonType.GunFactory:
                    DungonCell cellForChange;
                    // On a Sniper, Shotgun or GunFactory pass, the first cell in the broken list
                    // (another cell, not passed yet) becomes a boss, open to attack. Sniper
                    // becomes BossSniper, and the other two become BossShootgun. boxIndex,
                    // levelID and rowNum are copied across.
                    int bossID = aimCell.brokenCellIndex.FirstOrDefault();
                    // With an empty broken list FirstOrDefault gives 0, so no boss is made unless
                    // some cell has info id 0. CreateCell puts the row's brokenNumber first, so
                    // its first id is the candidate.
                    if (bossID != aimCell.infoID && dungonDict.TryGetValue(bossID, out cellForChange) && cellForChange.state != DungonCellState.Passed)
                    {
                        // The boss's own broken list is emptied, and its id is removed from the
                        // broken lists of the cells it links to.
                        RemoveBrokenCellData(bossID);
                        cellForChange.boxIndex = aimCell.boxIndex;
                        cellForChange.dungonType = aimCell.dungonType == DungonType.Sniper ? DungonType.BossSniper : DungonType.BossShootgun;
                        cellForChange.levelID = aimCell.levelID;
                        cellForChange.rowNum = aimCell.rowNum;
                        cellForChange.state = DungonCellState.Select;
                    }
                    break;
            }
        }

        aimCell.state = newState;

        //如果是通关状态 从关联地牢关卡中移除 通关的地牢关卡 置灰表示

        if (newState == DungonCellState.Passed)
        {
            // The linked cells not reached yet open to attack (a battle gets its level and type
            // then), and the cells seen from them become visible.
            var linkCell = dungonDict.Where(x => aimCell.linkCellIndex.Contains(x.Key));

            foreach (KeyValuePair<int, DungonCell> kv in linkCell)
            {
                // Only Other and CanSee neighbours open; Select, Stand and Passed neighbours are
                // left alone.
                if (kv.Value.state != DungonCellState.Other && kv.Value.state != DungonCellState.CanSee)
                {
                    continue;
                }
                // A Born neighbour draws its level and type first, and a neighbour that already
                // has one keeps it.
                if (kv.Value.dungonType == DungonType.Born)
                {
                    kv.Value.RandomLevel();
                }
                kv.Value.state = DungonCellState.Select;

                // For example, passing A whose link B sees C (Other) and D (Passed) opens B to
                // Select and makes only C CanSee.
                var seeCell = dungonDict.Where(y => kv.Value.seeCellIndex.Contains(y.Key) && y.Value.state == DungonCellState.Other);

                foreach (KeyValuePair<int, DungonCell> kvx in seeCell)
                {
                    kvx.Value.state = DungonCellState.CanSee;
                }
            }
        }

        return aimCell;
    }

    public void RemoveBrokenCellData(int brokenCellInfoID)
    {
        DungonCell brokenCell;
        // Only cells linked from the removed cell are cleaned. A cell that lists it as broken
        // without a link keeps the id, and Remove drops a single occurrence.
        if (dungonDict.TryGetValue(brokenCellInfoID, out brokenCell))
        {
            brokenCell.brokenCellIndex.Clear();
            var linkCell = dungonDict.Where(x => brokenCell.linkCellIndex.Contains(x.Key));
            foreach (KeyValuePair<int, DungonCell> kv in linkCell)
            {
                if (kv.Value.brokenCellIndex.Contains(brokenCellInfoID))
                {
                    kv.Value.brokenCellIndex.Remove(brokenCellInfoID);
                }
            }
        }
    }

    public BossAward GenerateBossAward(int bossCellInfoID)
    {
        DungonCell bossCell;
        if (dungonDict.TryGetValue(bossCellInfoID, out bossCell))
        {
            // Non-boss cells and unknown ids give null, which FinishBattleLevelCell treats as no
            // award.
            if (bossCell.dungonType == DungonType.BossSniper || bossCell.dungonType == DungonType.BossShootgun)
            {
                BossAward award = new BossAward();
                // Gold and talent come straight from the kind define of bgHeight; the weapon and
                // equipment draws add to the same award.
                DungonKindsDefine dungonKind = GameTools.GetDungonKindDefine(bgHeight);
                award.gold = dungonKind.fixedGoldAward;
                award.talentNum = dungonKind.talentAward;
                RandomWeaponAward(dungonKind, award);
                RandomEquipAward(dungonKind, award);
                return award;
            }
        }

        return null;
    }
    /// <summary>
    /// 随机武器
    /// </summary>
    /// <param name="dungonKind">Dungon kind.</param>
    /// <param name="award">Award.</param>
    private void RandomWeaponAward(quarolio.DungonKindsDefine dungonKind, BossAward award)
    {
        BlackShopManager.InitShopWeapon();

        // A candidate needs a form no higher than CurMaxWeaponGrade, fewer owned weapons of its
        // category (1 reads the sniper list, anything else the shotgun list) than WeaponMaxNum,
        // and a non-zero BottomValue for this kind's dungonType.
        List<BlackShopItemDefine> lst = new List<BlackShopItemDefine>();

        //最新配表计算权重
        foreach (var define in BlackShopManager.BlackShopWeaponDic.Values)
        {
            //小于等于当前最大的武器形态等级  大于玩家拥有的武器数
            if (define.WeaponMaxForm <= DataManager.Instance.CurMaxWeaponGrade && (define.Category == 1 ? DataManager.Instance.dungonWeaponSniper.Count : DataManager.Instance.dungonWeaponShootgun.Count) < define.WeaponMaxNum)
            {
                // A missing BottomValue is set to {0, 0, 0} on the shared define, which leaves
                // that define out at the next check. The kind's dungonType must be a valid index
                // into BottomValue.
                if (define.BottomValue == null || define.BottomValue.Length == 0)
                {
                    define.BottomValue = new int[] { 0, 0, 0 };
                }

                if (define.BottomValue[dungonKind.dungonType] != 0)
                {
                    lst.Add(define);
                }
            }
        }

        // Load武器权值 库list 玩家已经拥有的武器list
        GameTools.WeightSumLoad<BlackShopItemDefine>(lst, (item) =>
        {
            // Each picked item becomes one weaponAward of count 1. fragment is set only for
            // IsSpecial 1 items.
            weaponAward wa = new weaponAward();
            wa.count = 1;
            wa.id = item.ID;
            if (item.IsSpecial == 1)
            {
                wa.fragment = item.FragmentCount;
            }
            award.awardWeapon.Add(wa);
        },
        (item, minValue, maxValue) =>
        {
            // The weight comes from dungonWeaponProb for the weapon id at the current
            // DungonBossLV. The min and max passed in are not read.
            int ret = DataManager.Instance.dungonWeaponProb[item.ID][(int)DataManager.Instance.DungonBossLV];
            return ret;
        },
        (item) =>
        {
            // This callback gives the item's BottomValue for this kind's dungonType.
            return item.BottomValue[dungonKind.dungonType];
        });
    }
    /// <summary>
    /// 随机装备奖励  
    /// </summary>
    /// <param name="dungonKind">Dungon kind.</param>
    /// <param name="award">Award.</param>
    private void RandomEquipAward(quarolio.DungonKindsDefine dungonKind, BossAward award)
    {
        // Nothing is awarded when IsEquipFull(1) is true or when either Global.EquipBox config row
        // is missing.
        if (!IsEquipFull(1))
        {
            int total = 0;
            // 取得数 根据宝箱奖励范围表配置取值 
            BoxRateDefine boxRate;
            if (!DBManager.Instance.TryGetDefine<BoxRateDefine>(Global.EquipBox, out boxRate))
                return;

            // Every case makes the same GetRandom call, so total does not depend on Num.
            switch (dungonKind.Num)
            {
                case 1:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                case 2:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                case 3:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                case 4:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                case 5:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                case 6:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                case 7:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                case 8:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                case 9:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                case 10:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
                default:
                    total = DataManager.Manager<EquipManager>().GetRandom(boxRate.From, boxRate.FromClose, boxRate.To, boxRate.ToClose);
                    break;
            }

            EquipGoodDefine define;
            if (!DBManager.Instance.TryGetDefine<EquipGoodDefine>(Global.EquipBox, out define))
            {
                return;
            }

            double totulValue = define.Weight.Sum();

            for (int i = 0; i < total; i++)
            {
                // 随机每种类型装备的个数 如武器有2个，饰品有4个
                int rand1 = UnityEngine.Random.Range(0, (int)totulValue - 1);
                // rand1 runs from 0 to sum - 2, because Range excludes its upper bound, and the
                // first index whose running weight reaches rand1 is taken. With weights 2, 3, 5,
                // rand1 0 gives index 0 and rand1 3 gives index 1 (2, then 5 ≥ 3).
                int currentIndex = -1;
                int minValue = 0;
                for (int index = 0; index < define.Weight.Length; index++)
                {
                    minValue += define.Weight[index];
                    if (minValue >= rand1)
                    {
                        currentIndex = index;
                        break;
                    }
                }
                // Award is read as parallel to Weight. Each pass of the outer loop adds at most
                // one equipment id, so total is the number of draws.
                int a = define.Award[currentIndex];
                //随机2-6个装备id  试炼跳把已经获得的装备排除 否则会出现页面奖励不足 物品个数上限为18
                if (DataManager.Manager<PlayerManager>().GetCurPlayer().varLong[(int)PlayerSystemInfo.PlayerInfoLong.IsNewPlayer] == 0 && DataManager.Instance.GetItemCount() == 18)
                {
                    // This applies when IsNewPlayer is 0 and the item count is 18. If the type 3
                    // list is null or has no level 0 entry, the method returns and keeps the draws
                    // made so far. Otherwise an id failing CheckEquipValidate uses up its draw
                    // with no award.
                    bool IsEquipFull = true;
                    List<equipAward> EquipAward = DataManager.Manager<EquipManager>().GetAllAwardList(3);
                    if (EquipAward != null)
                    {
                        foreach (var item in EquipAward)
                        {
                            if (item.Level == 0)
                            {
                                IsEquipFull = false;
                                break;
                            }
                        }
                    }
                    if (IsEquipFull)
                    {
                        return;
                    }

                    if (!DataManager.Manager<EquipManager>().CheckEquipValidate(a, 0))
                    {
                        continue;
                    }
                }

                equipAward ea = new equipAward();
                ea.count = 1;
                ea.id = a;
                award.awardEquip.Add(ea);
            }
        }
    }

    // 取得则转true
    private bool IsEquipFull(int equipID)
    {
        List<equipAward> EquipAward = DataManager.Manager<EquipManager>().GetAllAwardList(equipID);
        // The result is true only when the list exists and no entry has Level 0. An empty list
        // counts as full; null counts as not full.
        bool IsAllFull = true;
        if (EquipAward != null)
        {
            for (int i = 0; i < EquipAward.Count; i++)
            {
                if (EquipAward[i].Level == 0)
                {
                    IsAllFull = false;
                    break;
                }
            }

            if (IsAllFull)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断是否购买过满弹夹
    /// </summary>
    /// <returns></returns>
    public bool IsEmptyBullet()
    {
        // True when the last successful build had no Sniper or Shotgun cells.
        return mSniperCount + mShootgunCount == 0;
    }
    /// <summary>
    /// 获取武器奖励
    /// </summary>
    public List<WeaponDefine> GetRewardWeapons(int cellInfoID)
    {
        PlayerInfo player = GameCenter.fcData.Manager<PlayerManager>().GetCurPlayer();
        // Unknown ids give null, and so do cells of any type other than Sniper and Shotgun.
        if (!dungonDict.ContainsKey(cellInfoID))
        {
            return null;
        }
        DungonType dungonType = dungonDict[cellInfoID].dungonType;

        List<WeaponDefine> rewardWeapons = null;

        if (dungonType == DungonType.Sniper || dungonType == DungonType.Shotgun)
        {
            // A cell's list is stored in CurDungonWeapons, so repeated calls for that cell return
            // the same list.
            if (player.PlayerDungon.CurDungonWeapons.ContainsKey(cellInfoID))
            {
                return player.PlayerDungon.CurDungonWeapons[cellInfoID];
            }

            switch (dungonType)
            {
                case DungonType.Sniper:
                    // The saved string is kept per type, not per cell, so every Sniper cell reuses
                    // the same weapons until sDungonWeapon is replaced; Shotgun works the same way
                    // with hDungonWeapon.
                    rewardWeapons = PreRewardWeapons(player.PlayerSystemDatas["sDungonWeapon"]);
                    break;
                case DungonType.Shotgun:
                    rewardWeapons = PreRewardWeapons(player.PlayerSystemDatas["hDungonWeapon"]);
                    break;
            }
            if (rewardWeapons == null)
            {
                // A new list is drawn and saved under the type's key only when nothing usable was
                // saved.
                rewardWeapons = RandomRewardWeapons();
                string rewardStr = RecordRewardWeapons(rewardWeapons);
                switch (dungonType)
                {
                    case DungonType.Sniper:
                        player.PlayerSystemDatas["sDungonWeapon"] = rewardStr;
                        break;
                    case DungonType.Shotgun:
                        player.PlayerSystemDatas["hDungonWeapon"] = rewardStr;
                        break;
                }
            }

            player.PlayerDungon.CurDungonWeapons[cellInfoID] = rewardWeapons;
        }

        return rewardWeapons;
    }

    private List<WeaponDefine> PreRewardWeapons(string weaponStr)
    {
        if (string.IsNullOrEmpty(weaponStr))
        {
            return null;
        }
        try
        {
            // The format is "ids|fragments", both comma separated; "1,2|3,5" gives ids 1 and 2. A
            // missing '|' or a non-number throws, and the catch turns it into null. Fragments are
            // parsed only to check that the counts match, and ids without a WeaponDefine are
            // skipped.
            string[] strs = weaponStr.Split('|');
            int[] weaponIDs = strs[0].Split(',').Select(int.Parse).ToArray();
            int[] weaponFragments = strs[1].Split(',').Select(int.Parse).ToArray();
            if (weaponIDs.Length != weaponFragments.Length)
            {
                //记录配置的武器id数和碎片数不相同
                return null;
            }
            List<WeaponDefine> rewardWeapons = new List<WeaponDefine>();
            for (int i = 0; i < weaponIDs.Length; i++)
            {
                WeaponDefine weaponDefine;
                if (DBManager.Instance.TryGetDefine<WeaponDefine>(weaponIDs[i], out weaponDefine))
                {
                    rewardWeapons.Add(weaponDefine);
                }
            }
            return rewardWeapons;
        }
        catch
        {
            return null;
        }
    }

    private string RecordRewardWeapons(List<WeaponDefine> weaponList)
    {
        // Writes the format PreRewardWeapons reads. An empty list gives "|", which reads back as
        // null because int.Parse of an empty string throws, so a new draw follows.
        StringBuilder sbIDs = new StringBuilder();
        StringBuilder sbfragments = new StringBuilder();
        for (int i = 0; i < weaponList.Count; i++)
        {
            if (i != 0)
            {
                sbIDs.Append(",");
                sbfragments.Append(",");
            }
            sbIDs.Append(weaponList[i].id);
            sbfragments.Append(weaponList[i].ExFragment);
        }

        return sbIDs.ToString() + "|" + sbfragments.ToString();
    }

    /// <summary>
    /// 随机武器奖励
    /// </summary>
    private List<WeaponDefine> RandomRewardWeapons()
    {
        //最新配表计算权重
        List<WeaponDefine> lst = null;
        int weaponGrade = DataManager.Manager<WeaponManager>().GetMaxWeaponGrade();
        // Grades outside 1 to 5 use the grade-five pool.
        switch (weaponGrade)
        {
            case 1:
                lst = GameTools.GetWeaponDefinesByCategory(WeaponDefine.WeaponType.WT_DUNGON_ONE);
                break;
            case 2:
                lst = GameTools.GetWeaponDefinesByCategory(WeaponDefine.WeaponType.WT_DUNGON_TWO);
                break;
            case 3:
                lst = GameTools.GetWeaponDefinesByCategory(WeaponDefine.WeaponType.WT_DUNGON_THREE);
                break;
            case 4:
                lst = GameTools.GetWeaponDefinesByCategory(WeaponDefine.WeaponType.WT_DUNGON_FOUR);
                break;
            case 5:
                lst = GameTools.GetWeaponDefinesByCategory(WeaponDefine.WeaponType.WT_DUNGON_FIVE);
                break;
            default:
                lst = GameTools.GetWeaponDefinesByCategory(WeaponDefine.WeaponType.WT_DUNGON_FIVE);
                break;
        }

        double TotalValue = 0;

        List<double[]> val = new List<double[]>();

        List<WeaponDefine> candidates = new List<WeaponDefine>();

        // 转化成配置中的区间值
        foreach (var define in lst)
        {
            double curProbValue = 0;

            // Weapons already in SeniorWeapon are left out of the draw.
            if (DataManager.Manager<BlackShopManager>().SeniorWeapon.Contains(define.id))
            {
                continue;
            }

            for (int index = 0; index < define.DungonProb.Count; index++)
            {
                curProbValue += define.DungonProb[index];
            }

            TotalValue += curProbValue;

            // Each candidate covers the integer range [from, TotalValue - 1]. Weights 3 and 5 give
            // [0, 2] and [3, 7] with a total of 8, and a zero weight gives an empty range that is
            // never hit.
            double from = (TotalValue - curProbValue);

            double[] interval = new double[2];

            interval[0] = from;

            interval[1] = TotalValue - 1;

            val.Add(interval);

            candidates.Add(define);
        }
        // The first prize has even odds over 0 to total - 1. Later prizes are rounded from
        // NextDouble, so 0 and total - 1 get half the odds of inner values.
        int prize = UnityEngine.Random.Range(0, (int)TotalValue);
        List<WeaponDefine> ls = new List<WeaponDefine>();

        System.Random rd = new System.Random();

        // The loop runs until rewardNum[DungonBossLV] distinct weapons are accepted. A repeat or a
        // rejected draw only leads to a new prize, so the pool needs enough acceptable candidates.
        for (int i = 0; i < DataManager.Manager<PlayerProxy>().rewardNum[(int)DataManager.Instance.DungonBossLV];)
        {
            for (int j = 0; j < val.Count; j++)
            {
                if (prize >= val[j][0] && prize <= val[j][1])
                {
                    if (!ls.Contains(candidates[j]))
                    {
                        // Ids whose id / 1000 is 801 pass only with chance 0.2 times
                        // mDungonWeaponMinus at the boss level; a factor of 2 gives 0.4.
                        if (candidates[j].id / 1000 == 801)
                        {
                            if (rd.NextDouble() < 0.2 * DataManager.Instance.mDungonWeaponMinus[(int)DataManager.Instance.DungonBossLV])
                            {
                                i++;
                                ls.Add(candidates[j]);
                            }
                        }
                        else
                        {
                            i++;
                            ls.Add(candidates[j]);
                        }
                    }
                    break;
                }
            }
            prize = Mathf.RoundToInt((float)rd.NextDouble() * ((int)TotalValue - 1));
        }
        return ls;
    }
    /// <summary>
    /// 吃碎片
    /// </summary>
    /// <param name="weaponID"></param>
    /// <returns></returns>
    public bool AddWeaponFragment(int weaponID, int fragment)
    {
        PlayerInfo player = GameCenter.fcData.Manager<PlayerManager>().GetCurPlayer();
        bool addNew;
        var weaponData = DataManager.Instance.GetItemWeaponFragmentData(weaponID, fragment, out addNew,true);

        //如果获得武器使用点数兑换
        if (addNew)
        {
            // The price is read from the base id, which keeps the hundreds and sets the last two
            // digits to 01: 70123 becomes 70101.
            WeaponDefine wd = GameTools.GetWeaponDefine((weaponID / 100) * 100 + 1);
            player.varLong[(int)PlayerSystemInfo.PlayerInfoLong.Money] += wd.ExPrice;
        }

        //更新本地数据
        DataManager.Instance.UpdatePlayerDataTimely();

        //场景没有角色 不创建物品
        if (!GameCenter.mPlayer.character)
        {
            // The data is already saved when this check runs, so a false return still keeps the
            // fragment and any money added.
            UIMessageBox messageBox = UIManager.Manager.OpenUI<UIMessageBox>(messageBoxID);
            if (messageBox != null)
            {
                messageBox.ResetRootPanelDepth();
                messageBox.InitErrorTips("系统异常，请重新上场景\n" + "weaponId: " + weaponID + "|" + "weaponfragment: " + fragment + "|" + "weaponIdLevels: " + DataManager.Instance.lorryItemsCheck[weaponID].Level);
            }
            return false;
        }

        return true;
    }
}
