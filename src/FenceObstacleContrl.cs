using UnityEngine;

public class FenceObstacleContrl : MonoBehaviour
{
    public Animation mAnimation;

    /// <summary>
    /// Plays the hit and death clips; both do nothing without an Animation.
    /// </summary>
    public void OnAttacked()
    {
        if (mAnimation != null)
        {
            mAnimation.Play("Armors0_01_Hit");
        }
    }

    public void OnDie()
    {
        if (mAnimation != null)
        {
            mAnimation.Play("Armors0_01_Die");
        }
    }
}
