using UnityEngine;

// A reward box of a panel: opened (shown) for the panel it was won from.
public class mBox : MonoBehaviour
{
    public MonoBehaviour fromPanel;

    public void OpenBox(MonoBehaviour from)
    {
        fromPanel = from;
        gameObject.SetActive(true);
    }
}
