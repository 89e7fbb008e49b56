using UnityEngine;

// The root of the loaded scene: the map now shown. First version by area F.
public class SceneRoot : MonoBehaviour
{
    public static SceneRoot Instance;
    public GameObject CurrMapRoot;

    private void Awake()
    {
        Instance = this;
    }
}
