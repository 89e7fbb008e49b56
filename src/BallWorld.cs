using UnityEngine;

// The physics world of the battle's balls and bodies.
public class BallWorld
{
    private static readonly BallWorld instance = new BallWorld();

    public static BallWorld GetSingleton()
    {
        return instance;
    }

    // Every body of the world stops where it is.
    public void stopWorld()
    {
        foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
        {
            body.velocity = Vector3.zero;
            body.isKinematic = true;
        }
    }
}
