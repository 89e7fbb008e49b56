// The talents of the talent table.
using quarolio;

public static class TalentDefineProvider
{
    public static int SkillCount
    {
        get { return DBManager.Instance.Tables.Talent.Count; }
    }
}
