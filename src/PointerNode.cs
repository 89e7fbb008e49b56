// Where the talent page slides to for each bookmark: Pos for the first, Pos1 for the second (anchored x).
using UnityEngine;

public static class PointerNode
{
    public static Vector2 Pos = new Vector2(0, 0);

    public static Vector2 Pos1 = new Vector2(-720, 0);
}
