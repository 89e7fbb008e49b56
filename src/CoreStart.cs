using AWCore;
using VELVEREN.FSM;

// Where the boot reaches the framework's Core: its start, and the state machines it keeps. In a file of its own so that
// the boot builds while Core waits for the classes of its fields.
public static partial class FooterDisplay
{
    static partial void StartCore()
    {
        Core.defaultRun();
    }
}

namespace VELVEREN.Command
{
    public partial class DeviceFSMCommand
    {
        partial void Keep(DeviceFSM fsm)
        {
            Core.DevFSM = fsm;
        }
    }

    public partial class PrepareModelCommand
    {
        partial void Keep(GamePlayFSM fsm)
        {
            Core.GameFSM = fsm;
        }
    }
}
