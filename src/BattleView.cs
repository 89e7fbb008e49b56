using System;
using UnityEngine;

// The battle screen's waiting mark, shown between rounds.
public class BattleView : MonoBehaviour
{
    public GameObject waiting;

    public void ShowWaiting()
    {
        waiting.SetActive(true);
    }

    public void HideWaiting(Action onHidden)
    {
        waiting.SetActive(false);
        if (onHidden != null)
        {
            onHidden();
        }
    }
}
