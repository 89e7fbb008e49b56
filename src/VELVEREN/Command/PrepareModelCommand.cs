using PureMVC.Interfaces;
using PureMVC.Patterns.Command;
using VELVEREN.FSM;

namespace VELVEREN.Command
{
    // Makes the game play state machine before the app's state machine starts.
    public partial class PrepareModelCommand : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            Keep(new GamePlayFSM());
        }

        // Core keeps it (Core.GameFSM), in CoreStart.cs.
        partial void Keep(GamePlayFSM fsm);
    }
}
