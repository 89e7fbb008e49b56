using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using ixdato;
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

	// The rooms of the battle's scene, in the order they woke.
	private readonly List<BaseRoomInfo> mSceneRooms = new List<BaseRoomInfo>();

	// The battle's room: the scene's room of the current room index.
	public BaseRoomInfo roomInfo
	{
		get { return mCurRoomIndex < mSceneRooms.Count ? mSceneRooms[mCurRoomIndex] : null; }
	}

	/// <summary>
	/// Unity AsyncOperation; callers can poll isDone or progress while it runs.
	/// </summary>
	public AsyncOperation operation;

	public static BattleRoomManager Instance
	{
		get { return _Instance ?? (_Instance = new BattleRoomManager()); }
	}

	// The rooms of a level from the room table (Resources Config/RoomBuid): each row is one wave,
	// roomID its room, templateNum its round, monsterIDs its enemies and block its door times
	// ("doorID:seconds" joined by &). Rooms come in roomID order; the first room is current.
	public void LoadRooms(string complexName)
	{
		Dictionary<int, RoomBuid> rows = CSVHelper.GetTableData<RoomBuid>(Resources.Load<TextAsset>("Config/RoomBuid").text);
		mRoomInfoList = new List<BattleRoomInfo>();
		foreach (IGrouping<int, RoomBuid> room in rows.Values.Where(r => r.complexName == complexName).GroupBy(r => r.roomID).OrderBy(g => g.Key))
		{
			Dictionary<int, List<int>> waves = new Dictionary<int, List<int>>();
			Dictionary<int, Dictionary<int, float>> doorTimes = new Dictionary<int, Dictionary<int, float>>();
			foreach (RoomBuid wave in room)
			{
				waves[wave.templateNum] = new List<int>(wave.monsterIDs ?? new int[0]);
				doorTimes[wave.templateNum] = string.IsNullOrEmpty(wave.block) ? new Dictionary<int, float>()
					: wave.block.Split('&').Select(d => d.Split(':')).ToDictionary(d => CSVHelper.GetInt(d[0]), d => CSVHelper.GetFloat(d[1]));
			}
			mRoomInfoList.Add(new BattleRoomInfo(waves, doorTimes));
		}
		mCurRoomIndex = 0;
	}

	// A room of the scene woke: it joins the scene's rooms, from which those of a scene gone leave.
	public void AddRoom(BaseRoomInfo room)
	{
		mSceneRooms.RemoveAll(r => r == null);
		if (!mSceneRooms.Contains(room))
		{
			mSceneRooms.Add(room);
		}
	}

	public BattleRoomInfo GetCurRoomData()
	{
		return mRoomInfoList != null && mCurRoomIndex < mRoomInfoList.Count ? mRoomInfoList[mCurRoomIndex] : null;
	}

	public List<BattleRoomInfo> roomList
	{
		get { return mRoomInfoList; }
	}

	public int curRoomIndex
	{
		get { return mCurRoomIndex; }
	}

	// True in the last room (or with no rooms): there is no room to change to.
	public bool isFinishAllRoom()
	{
		return mRoomInfoList == null || mCurRoomIndex >= mRoomInfoList.Count - 1;
	}

	public void ChangeRoom()
	{
		if (!isFinishAllRoom())
		{
			mCurRoomIndex++;
		}
	}

	// An enemy of the room takes a free walking route (type 0) of its own while one is left; the
	// route's door opens after the round's time for it.
	public void MatchPathForEnemy(EnemyCtrl enemy, int round)
	{
		List<EnemyPathfinding> free = enemy != null ? roomInfo.GetAllBoxPaths(0) : null;
		if (free == null || free.Count == 0)
		{
			return;
		}
		EnemyPathfinding path = free[Random.Range(0, free.Count)];
		roomInfo.RemoveBoxPath(0, path);
		enemy.pathfinding = path;
		if (path.roomDoor != null)
		{
			path.roomDoor.OnOpenTheDoor(round);
		}
	}

	/// <summary>
	/// Same parameters as BattleRoomInfo.GetDoorDuring: round, then door ID.
	/// </summary>
	public float GetDoorDuring(int round, int doorID)
	{
		BattleRoomInfo room = GetCurRoomData();
		return room != null ? room.GetDoorDuring(round, doorID) : 0f;
	}

	private void RandomInsert(List<int> mainList, List<int> list, int rangeCount)
	{
	}

	/// <summary>
	/// Static and public, so other classes can call it without going through the singleton.
	/// Picks a key of the map at random, each as likely as its weight (the value); 0 when the
	/// weights add up to nothing.
	/// </summary>
	public static int GetRandomValue(MapField<int, int> map)
	{
		int roll = Random.Range(0, map.Values.Sum());
		foreach (KeyValuePair<int, int> pair in map)
		{
			roll -= pair.Value;
			if (roll < 0)
			{
				return pair.Key;
			}
		}
		return 0;
	}

	private List<int> GetRoomList(int maxRoomCount, RepeatedField<int> rooms)
	{
		return null;
	}

	private List<int> GetTargets(int roomIndex, int waveIndex)
	{
		return mRoomInfoList != null && roomIndex < mRoomInfoList.Count ? mRoomInfoList[roomIndex].GetTargets(waveIndex) : null;
	}

	// The enemies of the current room's wave for the round; null when it has none.
	public List<int> GetCurTargets(int round)
	{
		List<int> targets = GetTargets(mCurRoomIndex, round);
		mWaveEnemyCount = targets != null ? targets.Count : 0;
		return targets;
	}

	public int GetMaxRound()
	{
		BattleRoomInfo room = GetCurRoomData();
		return room != null ? room.GetMaxRound() : 0;
	}

	// "x,y,z"
	public static Vector3 GetVecterFromStr(string info)
	{
		return CSVHelper.GetVecter3(info);
	}
}
