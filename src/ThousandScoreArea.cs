using System;
using UnityEngine;

// The thousand-score area of a challenge: shown at the battle's end when the field has one for
// the challenge, then taken from the game.
public class ThousandScoreArea : MonoBehaviour
{
    public int challengeID;
    public float showSeconds = 1f;
    private static ThousandScoreArea current;

    private void Awake()
    {
        current = this;
    }

    public static bool isNeedShow(int challengeID)
    {
        return current != null && current.challengeID == challengeID;
    }

    public static void DestroyFromGame()
    {
        if (current != null)
            Destroy(current.gameObject);
        current = null;
    }

    // Shows the area for showSeconds when it is needed, then calls done.
    public void TryShowTH(Action done)
    {
        if (current != this)
        {
            done();
            return;
        }
        gameObject.SetActive(true);
        LeanTween.delayedCall(showSeconds, done);
    }
}
