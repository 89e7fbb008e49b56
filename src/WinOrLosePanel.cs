using System;
using UnityEngine;
using UnityEngine.UI;

// The win or lose panel's claim: shows the treasure won, once (1) or doubled (2), plays the claim
// clip of that kind ("Music1", "Music2") and calls back when it ends.
public class WinOrLosePanel : MonoBehaviour
{
    [SerializeField] private Animation ani;
    [SerializeField] private Text treasureText;

    public float Music(int times, int treasure, Action done)
    {
        treasureText.text = (treasure * times).ToString();
        string clip = "Music" + times;
        ani.Play(clip);
        float length = ani[clip].length;
        LeanTween.delayedCall(gameObject, length, done);
        return length;
    }
}
