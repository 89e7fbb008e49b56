using UnityEngine;

// The practice targets of the field: the children of this object, set up for a round.
public class TargetSpawnMgr : MonoBehaviour
{
    private int round;
    private Shooter shooter;

    // True once the targets were set up for a round.
    public bool isNormalInit()
    {
        return round > 0;
    }

    public void init(int round, Shooter shooter)
    {
        this.round = round;
        this.shooter = shooter;
        foreach (Transform t in transform)
            t.gameObject.SetActive(true);
    }

    public int activeTargetCount()
    {
        int count = 0;
        foreach (Transform t in transform)
            if (t.gameObject.activeSelf)
                count++;
        return count;
    }
}
