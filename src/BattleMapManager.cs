using System.Collections.Generic;

// The battle map's data of the level played, cleared for the next level.
public class BattleMapManager
{
    public static readonly BattleMapManager instance = new BattleMapManager();

    public Dictionary<int, int> mapDatas = new Dictionary<int, int>();

    public void ClearMapDatas()
    {
        mapDatas.Clear();
    }
}
