/*
 * Holds the object's world rotation at its starting local rotation by cancelling the parent's
 * rotation in LateUpdate, after other updates.
 */
using UnityEngine;

[AddComponentMenu("Jalberix/Scene/Role/TargetShadow")]
public class TargetShadow : MonoBehaviour
{
    private Quaternion original_Rot;
    private void Start()
    {
        original_Rot = transform.localRotation;
    }
    private void LateUpdate()
    {
        if (transform.parent != null)
        {
            transform.localRotation = Quaternion.Inverse(transform.parent.rotation) * original_Rot;
        }
    }
}
