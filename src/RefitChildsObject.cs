using UnityEngine;

// Fits an object's children back into it: each child's local position, rotation and scale reset.
public class RefitChildsObject : MonoBehaviour
{
    private void Start()
    {
        foreach (Transform child in transform)
        {
            child.localPosition = Vector3.zero;
            child.localRotation = Quaternion.identity;
            child.localScale = Vector3.one;
        }
    }
}
