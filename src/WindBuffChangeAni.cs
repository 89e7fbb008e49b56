using UnityEngine;
using DragonBones;
using DarkTonic.MasterAudio;

public class WindBuffChangeAni : MonoBehaviour
{
    public Transform initPos;

    /// <summary>
    /// Runs on every enable, so reactivating the object replays the change animation each time.
    /// </summary>
    private void OnEnable()
    {
        RunAni();
    }

    private void Update()
    {
    }

    private void RunAni()
    {
        // Completion is reported straight away, in the same frame the animation starts.
        OnAniComplete();
    }

    // Back to the start point, ready for the next change.
    private void OnAniComplete()
    {
        transform.position = initPos.position;
    }
}
