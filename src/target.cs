using System.Linq;
using quarolio;

// The target tables of the loaded config: target rows by id, target groups (the TargetGroup rows
// sharing a GroupID), and the group settings kept in the element database (GM.db1).
public static class target
{
    private static TableData Tables
    {
        get { return DBManager.Instance.Tables; }
    }

    public static TargetDataDefine findNodeById(int id)
    {
        return Tables.GetTargetDataByID(id);
    }

    public static TargetGroupDefine findGroupById(int id)
    {
        return Tables.GetTargetGroupByID(id);
    }

    // The target ids of a group in row order, as one comma-separated list.
    public static string getGroupTargets(int groupId)
    {
        return string.Join(",", Tables.TargetGroup.Where(row => row.GroupID == groupId).OrderBy(row => row.ID).Select(row => row.TargetID));
    }

    // The group a config entry names (for example the ground group).
    public static int getCfgGroup(int cfgId)
    {
        return GM.db1.getInt(cfgId.ToString());
    }

    // One setting of a group ("bShow", "bCount"...), "" when it is not set.
    public static string getGroupnfoSpecific(int groupId, string key)
    {
        return GM.db1.FindParam("group" + groupId + "." + key.Trim(), "");
    }
}
