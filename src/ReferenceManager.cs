using UnityEngine;

// Art the screens share, set on the scene's object: the card backs of the grades.
public class ReferenceManager : MonoBehaviour
{
    public static ReferenceManager instance;

    public Sprite[] Sprite_OutPra_Card_Back;

    private void Awake()
    {
        instance = this;
    }
}
