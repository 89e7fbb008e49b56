using System.Collections.Generic;
using UnityEngine;

// Runs missions (rewarded videos...) one after another: the next starts when the one before has
// ended; one that does not end within its time-out is given up.
public class NoticeManager
{
    public const float TimeOut = 30f;

    public static readonly NoticeManager instance = new NoticeManager();

    private readonly Queue<MissionQueue.Mission> missions = new Queue<MissionQueue.Mission>();
    private bool running;

    public void AddAMission(MissionQueue.Mission mission)
    {
        missions.Enqueue(mission);
        RunNext();
    }

    private void RunNext()
    {
        if (running || missions.Count == 0)
        {
            return;
        }
        running = true;
        MissionQueue.Mission mission = missions.Dequeue();
        mission.onStart?.Invoke();
        bool ended = false;
        LTDescr timer = LeanTween.delayedCall(TimeOut, () =>
        {
            if (!ended)
            {
                ended = true;
                mission.onTimeOut?.Invoke();
                running = false;
                RunNext();
            }
        });
        mission.play(success =>
        {
            if (ended)
            {
                return;
            }
            ended = true;
            LeanTween.cancel(timer.uniqueId);
            mission.onDone?.Invoke(success);
            running = false;
            RunNext();
        });
    }
}
