using UnityEngine;

// The fire input of the battle (the fire button's object).
public class FireInputCtrl : MonoBehaviour
{
    private static FireInputCtrl instance;

    private void Awake()
    {
        instance = this;
    }

    // The one in the scene; one is made when the scene has none.
    public static FireInputCtrl GetSingleton()
    {
        if (instance == null)
            new GameObject("FireInputCtrl").AddComponent<FireInputCtrl>();
        return instance;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
