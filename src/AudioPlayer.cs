using UnityEngine;

/// <summary>
/// Sound hooks called by audio name; PlayBGM starts the lobby music, the effect hooks play nothing.
/// </summary>
public class AudioPlayer : MonoBehaviour {

    public void PlaySoundfxOnce(string audioName) {
    }

    public void PlaySoundfxLoop(string audioName) {
    }

    public void PlayBGM() {
        VELVEREN.Sound.SoundManager.GetInstance().PlayBGM((int)VELVEREN.Sound.SoundEnum.BGM_LOBBY);
    }
}
