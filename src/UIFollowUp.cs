using UnityEngine;

// A screen marker that follows a target; it goes when the target does.
public class UIFollowUp : MonoBehaviour
{
    public void DestroySelfAction()
    {
        Destroy(gameObject);
    }
}
