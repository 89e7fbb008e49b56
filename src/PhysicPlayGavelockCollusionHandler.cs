using UnityEngine;

/// <summary>
/// Passes impacts on the hinged target back to gavelockCtrl.
/// </summary>
public class PhysicPlayGavelockCollusionHandler : MonoBehaviour {
    public PhysicPlayGavelockCtrl gavelockCtrl;
    private void OnCollisionEnter(Collision other)
    {
    }
}
