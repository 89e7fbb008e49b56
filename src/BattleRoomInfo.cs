/*
 * Holds one room's wave data: the enemy ids of each wave and the door delays of each wave and
 * door, both keyed by round. It stores the caller's dictionaries by reference, so later changes to
 * them show here.
 */
using System.Collections.Generic;

public class BattleRoomInfo
{
	private Dictionary<int, List<int>> mAllWaveEnemys;

	private Dictionary<int, Dictionary<int, float>> mAllWaveDoorTimes;

	public BattleRoomInfo(Dictionary<int, List<int>> waveEnemys, Dictionary<int, Dictionary<int, float>> waveDoorTimes)
	{
		mAllWaveEnemys = waveEnemys;
		mAllWaveDoorTimes = waveDoorTimes;
	}

	public List<int> GetTargets(int waveIndex)
	{
		List<int> targets;
		// Null, not an empty list, when the wave is missing.
		return mAllWaveEnemys.TryGetValue(waveIndex, out targets) ? targets : null;
	}

	// 0 when the round or the door has no time.
	public float GetDoorDuring(int round, int doorID)
	{
		if (mAllWaveDoorTimes.ContainsKey(round) && mAllWaveDoorTimes[round].ContainsKey(doorID))
		{
			return mAllWaveDoorTimes[round][doorID];
		}
		return 0f;
	}

	public Dictionary<int, List<int>> GetAllWaveEnemys()
	{
		return mAllWaveEnemys;
	}

	// One round per wave.
	public int GetMaxRound()
	{
		return mAllWaveEnemys.Count;
	}
}
