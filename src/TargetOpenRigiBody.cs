using System.Collections.Generic;

public class TargetOpenRigiBody
{
    public static Dictionary<int, List<int>> GetTargetRigiBodyDict(List<string> roundStr)
    {

        // Returns null for any input list, including an empty one.
        return null;
    }

    public static List<string> GetTargetRigiBodyList(Dictionary<int, List<int>> dict)
    {
        // Returns null, so the result cannot be iterated without a check.
        return null;
    }


    public static string GetTargetRigiBodyStr(int targetID, List<int> openRigis)
    {

        // Returns null rather than an empty string, so concatenating or writing it needs a check.
        return null;
    }

    public static List<string> GetRemoveOpenRigiBody(int targetID, List<string> openRigis)
    {
        // Returns null rather than a filtered copy, so callers must null-check it.
        return null;
    }
}
