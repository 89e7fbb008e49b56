using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;

public class BattleRoomManager
{
	/// <summary>
	/// Single shared instance reached through Instance; the class is not a MonoBehaviour, so it
	/// belongs to no scene.
	/// </summary>
	private static BattleRoomManager _Instance;

	private int mBuildIndex;

	private int mCurRoomIndex;

	private int mWaveEnemyCount;

	private List<BattleRoomInfo> mRoomInfoList;

	public BaseRoomInfo roomInfo;

	/// <summary>
	/// Unity AsyncOperation; callers can poll isDone or progress while it runs.
	/// </summary>
	public AsyncOperation operation;

	public static BattleRoomManager Instance { get; }

	public BattleRoomInfo GetCurRoomData()
	{
		return null;
	}

	public List<BattleRoomInfo> roomList { get; }

	public int curRoomIndex { get; }

	public bool isFinishAllRoom()
	{
		bool result = default(bool);
		return result;
	}

	public void ChangeRoom()
	{
	}

	public void MatchPathForEnemy()
	{
	}

	/// <summary>
	/// Same parameters as BattleRoomInfo.GetDoorDuring: round, then door ID.
	/// </summary>
	public float GetDoorDuring(int round, int doorID)
	{
		float result = default(float);
		return result;
	}

	private void RandomInsert(List<int> mainList, List<int> list, int rangeCount)
	{
	}

	/// <summary>
	/// Static and public, so other classes can call it without going through the singleton.
	/// </summary>
	public static int GetRandomValue(MapField<int, int> map)
	{
		int result = default(int);
		return result;
	}

	private List<int> GetRoomList(int maxRoomCount, RepeatedField<int> rooms)
	{
		return null;
	}

	private List<int> GetTargets(int roomIndex, int waveIndex)
	{
		return null;
	}

	public List<int> GetCurTargets(int round)
	{
		return null;
	}

	public int GetMaxRound()
	{
		int result = default(int);
		return result;
	}

	public static Vector3 GetVecterFromStr(string info)
	{
		Vector3 result = default(Vector3);
		return result;
	}
}
