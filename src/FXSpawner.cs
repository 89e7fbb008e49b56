using UnityEngine;

// Spawns effects by name from the pooled effect prefabs and puts them away again.
public class FXSpawner
{
    public static readonly FXSpawner Instance = new FXSpawner();
    // Suffix of the effect that follows a target's death ("<target name>_dead_follow").
    public const string DEAD_FOLLOW_EFFECT = "_dead_follow";

    public GameObject SpawnFX(string name, Vector3 pos)
    {
        return SpawnFX(name, pos, Quaternion.identity);
    }

    public GameObject SpawnFX(string name, Vector3 pos, Quaternion rot)
    {
        return GameObjectPoolManager.Instantiate(name, pos, rot);
    }

    // Puts the effect away (back to the pool) after delay seconds.
    public void Despawn(GameObject fx, float delay)
    {
        if (fx == null)
            return;
        DestroyThisGameObject timer = fx.GetComponent<DestroyThisGameObject>() ?? fx.AddComponent<DestroyThisGameObject>();
        timer.lifeTime = delay;
        timer.Play();
    }

    public void DespawnAllChildren(GameObject parent)
    {
        foreach (Transform child in parent.transform)
            child.gameObject.SetActive(false);
    }
}
