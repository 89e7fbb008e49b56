// The game's local account database, kept in the player's data: the account's talent draw count (Account.TalentDrawCount) and its talents (AccountTalent rows of account, talent id and level). The device holds one account.
using System.Linq;
using quarolio.data;

public class OperationDatabaseManager : Singleton<OperationDatabaseManager>
{
    private static PlayerInfo CurPlayer
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    // Sets a column of the account: to a number, or to the column plus a number ("TalentDrawCount+1").
    public void InsertColumn(string table, string column, string value, string where)
    {
        if (table == "Account" && column == "TalentDrawCount")
        {
            string[] parts = value.Split('+');
            CurPlayer.DrawTalentCount = (parts[0].Trim() == column ? CurPlayer.DrawTalentCount : int.Parse(parts[0])) + parts.Skip(1).Sum(int.Parse);
        }
    }

    // Adds a row of quoted values; an AccountTalent row sets the talent's level.
    public void InsertNewData(string table, string values)
    {
        string[] row = values.Split(',').Select(v => v.Trim().Trim('\'')).ToArray();
        if (table == "AccountTalent")
        {
            CurPlayer.TalentSkills[int.Parse(row[1])] = int.Parse(row[2]);
        }
    }
}
