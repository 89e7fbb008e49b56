using UnityEngine;

// A shop item's display object; its data (prefabs, pictures) is found by path.
public class Item : MonoBehaviour
{
    public T GetData<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
