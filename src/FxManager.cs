using UnityEngine;

// The battle's effects: Dispose ends those still playing when the battle is left.
public class FxManager
{
    public void Dispose()
    {
        foreach (ixdato.AutoDestoryEffect fx in Object.FindObjectsOfType<ixdato.AutoDestoryEffect>())
            Object.Destroy(fx.gameObject);
    }
}
