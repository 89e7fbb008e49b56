using UnityEngine;

// The stage screen: it opens the special stage.
public class UI_Stage : MonoBehaviour
{
    public static UI_Stage _instance;

    [SerializeField] private GameObject specialStage;

    private void Awake()
    {
        _instance = this;
    }

    public void OpenSpecialStage()
    {
        specialStage.SetActive(true);
    }
}
