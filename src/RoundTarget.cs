using System.Collections.Generic;

public class RoundTarget
{

    public static Dictionary<int, List<int>> GetRoundTargetDict(string str)
    {
        // Returns null, so callers need a null check before looking up rounds.
        return null;
    }


    public static int GetMaxRound(string str)
    {
        // The maximum round is 0 for any input, so a loop up to it runs zero times.
        int maxRound = 0;
        return maxRound;
    }

    public static int GetRoundByTargetID(int targetID, Dictionary<int, List<int>> roundDict)
    {
        int round = 0;
        return round;
    }

    public static string GetTargetDictStr(Dictionary<int, List<int>> roundDict)
    {
        return null;
    }
}
