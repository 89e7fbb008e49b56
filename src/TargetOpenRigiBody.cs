/*
 * Converts between entry strings and a dictionary from target id to its rigid body ids, and drops
 * a target's entries from a list.
 */
using System.Collections.Generic;
using System.Linq;

// Which rigid bodies of each target the physics play opens, one entry a target: "targetID:rigiID,rigiID".
public class TargetOpenRigiBody
{
    public static Dictionary<int, List<int>> GetTargetRigiBodyDict(List<string> roundStr)
    {
        Dictionary<int, List<int>> dict = new Dictionary<int, List<int>>();
        foreach (string entry in roundStr)
        {
            string[] parts = entry.Split(':');
            // A later entry for the same target replaces an earlier one; an entry without ':'
            // throws when parts[1] is read.
            dict[int.Parse(parts[0])] = parts[1].Split(',').Where(id => id != "").Select(id => int.Parse(id)).ToList();
        }
        return dict;
    }

    public static List<string> GetTargetRigiBodyList(Dictionary<int, List<int>> dict)
    {
        return dict.Select(kvp => GetTargetRigiBodyStr(kvp.Key, kvp.Value)).ToList();
    }


    public static string GetTargetRigiBodyStr(int targetID, List<int> openRigis)
    {
        // An empty list gives "5:", which GetTargetRigiBodyDict reads back as an empty list.
        return targetID + ":" + string.Join(",", openRigis);
    }

    public static List<string> GetRemoveOpenRigiBody(int targetID, List<string> openRigis)
    {
        // Compares the text before the first ':', so for target 7 "7:1,2" is dropped and "70:1"
        // kept.
        return openRigis.Where(entry => entry.Split(':')[0] != targetID.ToString()).ToList();
    }
}
