using UnityEngine;

// Where the enemies of the scene walk to.
public static class GameContext
{
    public static Vector3 NavTarget;
}
