using UnityEngine;

// The reward win screen: its weapon icon (the eye) is hidden while a weapon prize shows.
public class RewardWinUI : MonoBehaviour
{
    public static RewardWinUI Instance;

    public GameObject ui_WeaponIcon;

    private void Awake()
    {
        Instance = this;
    }
}
