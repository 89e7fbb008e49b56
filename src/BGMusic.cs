using UnityEngine;
using UnityEngine.SceneManagement;
using VELVEREN.FSM;
using AW;

/// <summary>
/// Receives login, mute and level changes through IGameState; the handlers are empty.
/// </summary>
public class BGMusic : MonoBehaviour, IGameState
{
    
    public void OnLogin(StateParam<GameState> obj) {
    }

    public void OnMuteChanged(StateParam<GameState> obj) {
    }

    public void OnLevelChanged(StateParam<GameState> obj) {
    }
}
