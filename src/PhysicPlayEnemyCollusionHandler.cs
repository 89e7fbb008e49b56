using UnityEngine;

/// <summary>
/// Passes impacts on this body part back to enemy.
/// </summary>
public class PhysicPlayEnemyCollusionHandler : MonoBehaviour {
    public PhysicPlayEnemyCtrl enemy;

    private bool mCollision;
    private string mColName;
    // The first knock a body part takes kills the enemy.
    private void OnCollisionEnter(Collision other)
    {
        if (mCollision || enemy == null)
            return;
        mCollision = true;
        mColName = other.gameObject != null ? other.gameObject.name : null;
        enemy.OnCrashDeath();
    }
}
