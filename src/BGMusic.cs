using UnityEngine;
using UnityEngine.SceneManagement;
using VELVEREN.FSM;
using AW;
using VELVEREN.Sound;

/// <summary>
/// Receives login, mute and level changes through IGameState; a mute change restarts the music under
/// the new mute flags, the other handlers are empty.
/// </summary>
public class BGMusic : MonoBehaviour, IGameState
{
    
    public void OnLogin(StateParam<GameState> obj) {
    }

    public void OnMuteChanged(StateParam<GameState> obj) {
        SoundManager sound = SoundManager.GetInstance();
        sound.StopAll();
        if (sound.IsSoundOn())
            sound.PlayBGM((int)SoundEnum.BGM_LOBBY);
    }

    public void OnLevelChanged(StateParam<GameState> obj) {
    }
}
