/*
 * Registers the room with the battle-room manager when it wakes, then groups the EnemyPathfinding
 * components under pathNode by pathType into allPaths. It also builds a second table of lists that
 * callers take routes from and remove used ones from. The second table has one list for each type
 * from 0 up to the largest type found. ClearBoxPathForStage drops that table, and a later Init
 * rebuilds both tables.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseRoomInfo : MonoBehaviour {
    /// <summary>
    /// GameRoom路徑節點
    /// </summary>
    public Transform pathNode;
    /// <summary>
    /// 敵人行走路徑
    /// path type -> list<EnemyPathfinding>
    /// </summary>
    public Dictionary<int, List<EnemyPathfinding>> allPaths;
    public BattleRoomDoorCtrl bossDoorNode;
    public Transform playerDestination;
    public Material roomMat;
    /// <summary>
    /// 是否為場景中所有生怪點
    /// </summary>
    public bool displayAllPoint;
    /// <summary>
    /// BattleRoom默認敵人移動速度
    /// </summary>
    public float moveSpeed;    

    /// <summary>
    /// 一個組Box移動的路徑
    /// </summary>
    private Dictionary<int, List<EnemyPathfinding>> mAllBoxPaths;

    void Awake() {
        Init();
    }

    /// <summary>
    /// Awake calls this: the room is one of the battle's rooms, in the order they wake. Without
    /// pathNode it logs an error and leaves both path tables null.
    /// </summary>
    public void Init() {
        // The room is registered before the path check, so it stays registered even when pathNode
        // is missing.
        BattleRoomManager.Instance.AddRoom(this);
        if (!LoadPathNodeSuccess())
            return;
    }

    /// <summary>
    /// Returns the live list, not a copy, so removals show up for every caller; it returns null
    /// after ClearBoxPathForStage until Init runs again.
    /// </summary>
    public List<EnemyPathfinding> GetAllBoxPaths(int pathNum) {
        if (HasBoxPath(pathNum)) {
            return mAllBoxPaths[pathNum];
        } else {
            return null;
        }
    }

    private bool HasBoxPath(int pathNum) {
        return mAllBoxPaths != null && mAllBoxPaths.ContainsKey(pathNum);
    }

    public void RemoveBoxPath(int pathNum, EnemyPathfinding path) {
        if (mAllBoxPaths != null && mAllBoxPaths.ContainsKey(pathNum)) {
            if (!mAllBoxPaths[pathNum].Contains(path)) return;
            mAllBoxPaths[pathNum].Remove(path);
        }
    }

    /// <summary>
    /// After this, GetAllBoxPaths returns null for every type and RemoveBoxPath does nothing.
    /// </summary>
    public void ClearBoxPathForStage() {
        if (mAllBoxPaths != null)
            mAllBoxPaths.Clear();
        mAllBoxPaths = null;
    }

    private bool LoadPathNodeSuccess() {
        if (pathNode == null) {
            OutputAgent.Error("target 無路經點", this);
            return false;
        }

        //============================= 讀取怪物路線
        allPaths = new Dictionary<int, List<EnemyPathfinding>>();
        // Unity's default here skips inactive objects and includes a component on pathNode itself.
        EnemyPathfinding[] all = pathNode.GetComponentsInChildren<EnemyPathfinding>();

        int pathTypeMax = 0;

        foreach (var p in all) {
            if (!allPaths.ContainsKey(p.pathType)) {
                allPaths.Add(p.pathType, new List<EnemyPathfinding>());
            }
            allPaths[p.pathType].Add(p);

            if (p.pathType > pathTypeMax)
                pathTypeMax = p.pathType;
        }

        //======================= 產生禮盒路徑容器
        mAllBoxPaths = new Dictionary<int, List<EnemyPathfinding>>();
        // For example, types {1, 3} give lists 0 to 3, with 0 and 2 empty; a negative type never
        // gets a list here.
        for (int i = 0; i <= pathTypeMax; i++) {
            mAllBoxPaths[i] = new List<EnemyPathfinding>();
            if (allPaths.ContainsKey(i))
                mAllBoxPaths[i].AddRange(allPaths[i]);
        }

        return true;
    }
}
