/*
 * Implements IGameState with empty login, mute and level handlers, and holds a static
 * previous-scene name and two frame rate settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using AW;
using VELVEREN.FSM;

public class FramerateController : MonoBehaviour, IGameState
{
    public static string preScene = "";

    private int UIRate = 40;  //界面帧率设定
    private int ShootRate = 60;  //枪械帧率设定

    public void OnLogin(StateParam<GameState> obj) {
    }

    public void OnMuteChanged(StateParam<GameState> obj) {
    }

    public void OnLevelChanged(StateParam<GameState> obj) {
    }
}
