using UnityEngine;

// The game scene's controller: whether the player's input is taken.
public class GameController : MonoBehaviour
{
    public static GameController instance;

    public bool m_bIsCanInput = true;

    private void Awake()
    {
        instance = this;
    }
}
