using System.Collections.Generic;
using System.Linq;

// A level's targets by round, written "1,2,3;4,5": rounds (from 1) separated by ';', each round's target ids by ','.
public class RoundTarget
{

    public static Dictionary<int, List<int>> GetRoundTargetDict(string str)
    {
        Dictionary<int, List<int>> roundDict = new Dictionary<int, List<int>>();
        if (string.IsNullOrEmpty(str))
            return roundDict;
        string[] rounds = str.Split(';');
        for (int i = 0; i < rounds.Length; i++)
        {
            roundDict[i + 1] = rounds[i].Split(',').Where(id => id.Trim() != "").Select(id => int.Parse(id)).ToList();
        }
        return roundDict;
    }


    public static int GetMaxRound(string str)
    {
        // An empty string has no rounds.
        int maxRound = GetRoundTargetDict(str).Count;
        return maxRound;
    }

    public static int GetRoundByTargetID(int targetID, Dictionary<int, List<int>> roundDict)
    {
        // 0 when no round has the target.
        int round = 0;
        foreach (var kvp in roundDict)
        {
            if (kvp.Value.Contains(targetID))
                round = kvp.Key;
        }
        return round;
    }

    public static string GetTargetDictStr(Dictionary<int, List<int>> roundDict)
    {
        return string.Join(";", roundDict.OrderBy(kvp => kvp.Key).Select(kvp => string.Join(",", kvp.Value)));
    }
}
