using System.Collections.Generic;

public class BattleRoomInfo
{
	private Dictionary<int, List<int>> mAllWaveEnemys;

	/// <summary>
	/// Nested dictionaries: check both keys first, since a missing key makes the indexer throw
	/// KeyNotFoundException.
	/// </summary>
	private Dictionary<int, Dictionary<int, float>> mAllWaveDoorTimes;

	public List<int> GetTargets(int waveIndex)
	{
		return null;
	}

	public float GetDoorDuring(int round, int doorID)
	{
		float result = default(float);
		return result;
	}

	public Dictionary<int, List<int>> GetAllWaveEnemys()
	{
		return null;
	}

	public int GetMaxRound()
	{
		int result = default(int);
		return result;
	}
}
