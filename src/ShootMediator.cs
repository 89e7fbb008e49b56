using PureMVC.Patterns.Mediator;
using UnityEngine;

// The battle's mediator: the camera the player sees through (where the player stands), the shots that
// hit and the kills, and the battle's shot statistics.
public class ShootMediator : Mediator
{
    public Camera mainCamera;
    public Statistic status = new Statistic();
    public int hitCount;
    public int killCount;
    // The battle's reaction to an enemy's strike (damage, whether a zombie struck).
    public System.Action<int, bool> onPlayerBeAttack;

    public Vector3 GetPlayerPos()
    {
        return mainCamera != null ? mainCamera.transform.position : Vector3.zero;
    }

    // One more shot reached an enemy; killed tells whether it died of it.
    public void ShootHitCountChange(bool killed)
    {
        hitCount++;
        if (killed)
            killCount++;
    }
}
