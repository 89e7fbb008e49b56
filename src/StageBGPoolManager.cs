/*
 * Caches one list of the prefab's child objects per id and variant, so later calls for the same
 * pair return the same list without loading again.
 */
using System.Collections.Generic;
using UnityEngine;

// The backgrounds of the stages, loaded once by id: the children of the prefab "StageBG/<id>".
public class StageBGPoolManager : Singleton<StageBGPoolManager>
{
    private readonly Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    public List<GameObject> GetStageBGById(string id, int variant, GlobalDataManager.BattleType type)
    {
        // Id "7" with variant 2 gives key "7_2"; every variant of an id is filled from the same
        // prefab.
        string key = id + "_" + variant;
        List<GameObject> parts;
        if (!pool.TryGetValue(key, out parts))
        {
            parts = new List<GameObject>();
            GameObject prefab = Resources.Load<GameObject>("StageBG/" + id);
            foreach (Transform child in prefab.transform)
            {
                parts.Add(child.gameObject);
            }
            pool[key] = parts;
        }
        return parts;
    }
}
