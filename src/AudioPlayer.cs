using UnityEngine;

/// <summary>
/// Sound hooks called by audio name; these bodies play nothing.
/// </summary>
public class AudioPlayer : MonoBehaviour {

    public void PlaySoundfxOnce(string audioName) {
    }

    public void PlaySoundfxLoop(string audioName) {
    }

    public void PlayBGM() {
    }
}
