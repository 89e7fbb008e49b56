// Plays the UI's sounds (button clicks, the mate chosen) by name through the game's AudioManager.
using UnityEngine;

public class MusicMgr : Singleton<MusicMgr>
{
    public void PlayBtnSound(string name)
    {
        AudioManager.Instance.Play3dSe(name, AudioManager.Instance.transform);
    }
}
