using UnityEngine;

/// <summary>
/// Passes impacts on the hinged target back to gavelockCtrl.
/// </summary>
public class PhysicPlayGavelockCollusionHandler : MonoBehaviour {
    public PhysicPlayGavelockCtrl gavelockCtrl;
    // A knock swings the target round its hinge as a shot would.
    private void OnCollisionEnter(Collision other)
    {
        if (gavelockCtrl != null)
            gavelockCtrl.Shot(null, new ShootData(), 0);
    }
}
