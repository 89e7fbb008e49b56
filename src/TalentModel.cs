// The player's talents (talent id -> level, in the player's data) and draws.
using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;

public class TalentModel : Singleton<TalentModel>
{
    // The talents picked on another player's talent page.
    public List<int> AnotherPlayerTalent = new List<int>();

    private static PlayerInfo CurPlayer
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    // The talents at their top level: nothing more to draw for them.
    public List<int> skillList
    {
        get { return CurPlayer.TalentSkills.Where(t => t.Value >= DBManager.Instance.GetConfigById<TalentDefine>(t.Key).maxLevel).Select(t => t.Key).ToList(); }
    }

    // What the player's talents of this type raise, as a fraction: increaseParam percent a level
    // (type 1 the aim's accuracy, type 2 the coins of a level, type 4 the reload speed, type 5 the wind resistance).
    public float GetTalentValue(int type)
    {
        return CurPlayer.TalentSkills.Sum(t =>
        {
            TalentDefine talent = DBManager.Instance.Tables.GetTalentByID(t.Key);
            return talent.type == type ? talent.increaseParam * t.Value / 100f : 0f;
        });
    }

    public int GetDrawCount()
    {
        return CurPlayer.DrawTalentCount;
    }

    // Whether the player has the talent already, so a draw of it raises its level.
    public bool CheckIsUpgradeByID(int id)
    {
        return CurPlayer.TalentSkills.ContainsKey(id);
    }
}
