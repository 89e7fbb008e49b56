using UnityEngine;

// The panel that lets the player try a weapon's shoot effect in a stage.
public class WeaponTryOut : MonoBehaviour
{
    public int stageId;

    public void TryCptShootEffect(int stage)
    {
        stageId = stage;
    }
}
