using UnityEngine;

// The sniper's full-screen scope.
public class SniperScreenView : MonoBehaviour
{
    public GameObject scope;

    public void ShowScope()
    {
        scope.SetActive(true);
    }
}
