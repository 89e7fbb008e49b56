using UnityEngine;

// The game's resources by name: sprites (Sprites/<name>) and prefabs (Prefabs/<name>).
public static class GameRes
{
    public static Sprite GetSprite(string name)
    {
        return Resources.Load<Sprite>("Sprites/" + name);
    }

    public static GameObject Instantiate(string name)
    {
        return Object.Instantiate(Resources.Load<GameObject>("Prefabs/" + name));
    }
}
