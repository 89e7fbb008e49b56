using System.Collections.Generic;
using DragonU3DSDK;
using UnityEngine;

/// <summary>
/// 移动到指定位置的路径信息
/// </summary>
public class EnemyPathfinding : MonoBehaviour
{
    /// <summary>
    /// 0 正常移动到指定目标点，1 敌人离开时移动到离开目标点，2 循环往返路径
    /// </summary>
    public int pathType;

    /// <summary>
    /// 移动的路径点
    /// </summary>
    [SerializeField]
    private List<PathPointInfo> attackPoints;

    /// <summary>
    /// Serialized so it can be set in the Inspector, and kept separate from attackPoints.
    /// </summary>
    [SerializeField]
    private List<PathPointInfo> waypoints;

    /// <summary>
    /// 当前敌人boss的门
    /// </summary>
    public BattleRoomDoorCtrl roomDoor;

    /// <summary>
    /// 每一轮移动时间限制
    /// </summary>
    private Dictionary<int, float> mMoveEnemyTime;

    /// <summary>
    /// 关卡所有点位信息
    /// </summary>
    public List<PathPointInfo> GetAllPoints
    {
        // The attack points, then the waypoints.
        get
        {
            List<PathPointInfo> all = new List<PathPointInfo>();
            if (attackPoints != null)
                all.AddRange(attackPoints);
            if (waypoints != null)
                all.AddRange(waypoints);
            return all;
        }
    }

    /// <summary>
    /// 获取移动路径攻击点
    /// </summary>
    public List<PathPointInfo> GetAttackPoints
    {
        get
        {
            return attackPoints;
        }
    }

    /// <summary>
    /// 添加移动时间
    /// </summary>
    /// <param name="round"></param>
    /// <param name="times"></param>
    public void AddMoveTime(int round, float times)
    {
        if (mMoveEnemyTime == null)
            mMoveEnemyTime = new Dictionary<int, float>();
        mMoveEnemyTime[round] = times;
    }

    /// <summary>
    /// 获取指定时间限制
    /// </summary>
    /// <param name="round"></param>
    /// <returns></returns>
    public float GetMoveTime(int round)
    {
        // 0 for a round that was never added.
        float times = 0f;
        if (mMoveEnemyTime != null)
            mMoveEnemyTime.TryGetValue(round, out times);
        return times;
    }
}
