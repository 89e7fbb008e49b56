using UnityEngine;

// The quit dialog; in a dungeon it quits the dungeon run rather than the level.
public class QuitView : MonoBehaviour
{
    private bool isDungon;

    public void SetIsDungon(bool dungon)
    {
        isDungon = dungon;
    }
}
