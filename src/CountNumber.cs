/*
 * Play resets the shown number to zero, and each frame Update moves it toward Score at a steady
 * rate, so it reaches Score in about duration seconds, then stops.
 */
using UnityEngine;
using UnityEngine.UI;

// Counts the number on its Text up to Score over duration seconds.
public class CountNumber : MonoBehaviour
{
    public int Score;
    public float duration = 1f;
    private float shown;
    private bool counting;

    public void Play(int score)
    {
        Score = score;
        shown = 0f;
        counting = true;
    }

    private void Update()
    {
        if (!counting)
        {
            return;
        }
        // Score 200 with duration 1 gives a rate of 200 per second, so a 0.02-second frame adds 4.
        shown = Mathf.MoveTowards(shown, Score, Mathf.Max(Mathf.Abs(Score), 1) / duration * Time.deltaTime);
        counting = shown != Score;
        GetComponent<Text>().text = ((int)shown).ToString();
    }
}
