using System;

// The pieces of a mission the notice manager runs: what plays it (told how it ended), what runs
// on its start and on a time-out, and what runs once it ended (told whether it succeeded).
public class MissionQueue
{
    public class Mission
    {
        public Action<Action<bool>> play;
        public Action onStart;
        public Action onTimeOut;
        public Action<bool> onDone;

        public Mission(Action<Action<bool>> play, Action onStart, Action onTimeOut, Action<bool> onDone)
        {
            this.play = play;
            this.onStart = onStart;
            this.onTimeOut = onTimeOut;
            this.onDone = onDone;
        }
    }
}
