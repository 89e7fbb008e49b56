using UnityEngine;

/// <summary>
/// Passes impacts on this body part back to enemy.
/// </summary>
public class PhysicPlayEnemyCollusionHandler : MonoBehaviour {
    public PhysicPlayEnemyCtrl enemy;

    private bool mCollision;
    private string mColName;
    private void OnCollisionEnter(Collision other)
    {
    }
}
