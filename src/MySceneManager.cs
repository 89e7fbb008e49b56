using UnityEngine;

// The manager of the loaded scene. First version by area F; other areas add its sounds and assets.
public class MySceneManager : MonoBehaviour
{
    public static MySceneManager Instance;

    private void Awake()
    {
        Instance = this;
    }
}
