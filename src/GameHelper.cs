using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

// Game-wide helpers, among them the mates' skill cool-downs by mate id.
public class GameHelper
{
    public static readonly GameHelper Instance = new GameHelper();
    public readonly Dictionary<int, float> mateCoolTimes = new Dictionary<int, float>();

    public void RemoveMateCoolTimeById(int id)
    {
        mateCoolTimes.Remove(id);
    }

    // The mates whose red point (ready to claim) the player has seen.
    public readonly Dictionary<int, bool> mateRedDic = new Dictionary<int, bool>();

    private static PlayerManager Players
    {
        get { return DataManager.Manager<PlayerManager>(); }
    }

    public int CoinNum
    {
        get { return Players.GetCurPlayer().Coins; }
    }

    public int DiamondNum
    {
        get { return Players.GetCurPlayer().Diamonds; }
    }

    public bool CheckMateIsOpen(int mateId)
    {
        return neo.MessageRecorder.Instance.GetMateIsHave(mateId);
    }

    // Each mate's fragments collected, over all its equipment and each capped at what the equipment needs.
    public Dictionary<int, int> mateStateDic
    {
        get
        {
            return GameTable.GameMate.GetData().ToDictionary(m => m.MateId, m => m.equipments.Select(id => DBManager.Instance.Tables.GetMateEquipmentByID(id))
                .Sum(e => Mathf.Min(Players.GetCurPlayer().FragmentCollected.TryGetValue(e.ID, out int n) ? n : 0, e.maxFragmentCount)));
        }
    }

    // The finished equipment of the mates the player has.
    public List<MateEquipmentDefine> equipMentIds
    {
        get { return GameTable.GameMate.GetData().Select(m => neo.MessageRecorder.Instance.GetMateEquipId(m.MateId)).Where(e => e != null).ToList(); }
    }

    // Keeps the player's mate choice: the mate ids are saved with the player's data.
    public void UpdateMateIds()
    {
        Players.Save();
    }

    // The component of the named child found anywhere under parent.
    public static T FindChildComponent<T>(Transform parent, string name) where T : Component
    {
        return parent.GetComponentsInChildren<T>(true).FirstOrDefault(c => c.name == name);
    }
}
