using UnityEngine;

// A wind-zone obstacle area of one side: a shot of the other side that falls in is stopped, and
// the area's defence counts it.
public class ObstacleArea : MonoBehaviour
{
    public Align armyType;
    public int defence;

    public void CalDefence()
    {
        defence++;
    }
}
