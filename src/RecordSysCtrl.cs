using UnityEngine;

// The battle's record system: makes its effects from the prefab folder, and whether the record
// was cleaned.
public class RecordSysCtrl : Singleton<RecordSysCtrl>
{
    public string PreFabName = "Prefab/Effect";
    public bool isClean;

    // An effect of the folder at a position; a zero scale keeps the prefab's own. Null when the
    // folder has no such effect.
    public GameObject InstantiateEffect(string folder, string name, Vector3 position, Vector3 scale)
    {
        GameObject prefab = Resources.Load<GameObject>(folder + "/" + name);
        if (prefab == null)
        {
            return null;
        }
        GameObject effect = Object.Instantiate(prefab, position, Quaternion.identity);
        if (scale != Vector3.zero)
        {
            effect.transform.localScale = scale;
        }
        return effect;
    }
}
