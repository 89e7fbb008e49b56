using System.Linq;
using quarolio;
using quarolio.data;

// The player's characters: whether a mate is being collected (to be added), and ending that.
public class PlayerModel
{
    public static readonly PlayerModel I = new PlayerModel();

    // A mate whose equipment fragments are all collected is being collected, until it is had.
    public void CheckAddMate()
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        foreach (GameMateDefine mate in DBManager.Instance.Tables.GameMate)
        {
            if (!player.MateStates.ContainsKey(mate.ID) && GameHelper.Instance.mateStateDic[mate.ID] >= mate.hMaxExp)
            {
                player.MateStates[mate.ID] = MateState.MateCollecting;
            }
        }
    }

    public bool IsAddMate()
    {
        return DataManager.Manager<PlayerManager>().GetCurPlayer().MateStates.Values.Contains(MateState.MateCollecting);
    }

    // The collected mates are had from now on.
    public void DeleteCharacterAddTask()
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        foreach (int mate in player.MateStates.Keys.ToList())
        {
            player.MateStates[mate] = MateState.MateOwn;
        }
        DataManager.Manager<PlayerManager>().Save();
    }
}
