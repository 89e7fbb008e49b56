using UnityEngine;

// The panel that offers a weapon upgrade before a stage.
public class WeaponUp : MonoBehaviour
{
    public int stageId;

    public void cryShootEffect(int stage)
    {
        stageId = stage;
    }
}
