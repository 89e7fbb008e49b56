using UnityEngine;

// Plays pooled effects on an object, each loaded from Effect/<name> the first time.
public class GamePrefabPool
{
    public static readonly GamePrefabPool Inst = new GamePrefabPool();

    public GameObject PlayEffect(EFFECT effect, Transform at)
    {
        GameObject prefab = Resources.Load<GameObject>("Effect/" + effect);
        GameObject fx = Object.Instantiate(prefab, at);
        fx.SetActive(true);
        return fx;
    }
}
