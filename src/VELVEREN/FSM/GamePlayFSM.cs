/*
 * Records each game play state change and calls the matching handler on every IGameState
 * MonoBehaviour found in the scene at that moment.
 */
using System.Linq;
using UnityEngine;

namespace VELVEREN.FSM
{
    // The game play state (login, level, mute); each change calls the IGameState components in the scene.
    public class GamePlayFSM
    {
        public GameState Current = GameState.None;

        public void ChangeState(GameState next, object obj = null)
        {
            StateParam<GameState> param = new StateParam<GameState> { prevGameState = Current, NowGameState = next, obj = obj };
            Current = next;
            // Listeners are searched anew on each change, so objects that are inactive then are
            // skipped; changing to None only updates Current.
            foreach (IGameState listener in Object.FindObjectsOfType<MonoBehaviour>().OfType<IGameState>())
            {
                if (next == GameState.Login)
                {
                    listener.OnLogin(param);
                }
                else if (next == GameState.LevelChanged)
                {
                    listener.OnLevelChanged(param);
                }
                else if (next == GameState.MuteChanged)
                {
                    listener.OnMuteChanged(param);
                }
            }
        }
    }
}
