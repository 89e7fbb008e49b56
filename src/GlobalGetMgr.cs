using UnityEngine;

// The scene's managers, found by type (SceneRoot and the like sit on objects of the loaded scene).
public partial class Global
{
    public static T GetMgr<T>() where T : Object
    {
        return FindObjectOfType<T>();
    }
}
