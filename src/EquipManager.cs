using System.Collections.Generic;
using System.Linq;
using ProtoDefine;
using quarolio;
using quarolio.data;

// The mates' equipment the player collects: one is had once all its fragments are collected.
public class EquipManager
{
    // A whole number in from..to, each end in or out as its flag says.
    public int GetRandom(int from, bool fromClose, int to, bool toClose)
    {
        return UnityEngine.Random.Range(fromClose ? from : from + 1, toClose ? to + 1 : to);
    }

    // The equipment of a mate, each with level 1 when the player has it; null for an unknown mate.
    public List<equipAward> GetAllAwardList(int mateID)
    {
        GameMateDefine mate = DBManager.Instance.Tables.GetGameMateByID(mateID);
        if (mate == null)
        {
            return null;
        }
        return mate.equipments.Select(id => new equipAward { id = id, count = 1, Level = IsHad(id) ? 1 : 0 }).ToList();
    }

    // Whether an equipment exists and is not had yet (at more than the given level).
    public bool CheckEquipValidate(int equipID, int level)
    {
        return DBManager.Instance.Tables.GetMateEquipmentByID(equipID) != null && (IsHad(equipID) ? 1 : 0) <= level;
    }

    public bool IsHad(int equipID)
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        MateEquipmentDefine equip = DBManager.Instance.Tables.GetMateEquipmentByID(equipID);
        int collected;
        return equip != null && player.FragmentCollected.TryGetValue(equipID, out collected) && collected >= equip.maxFragmentCount;
    }
}
