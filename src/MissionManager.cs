// The danger mission under way (-1 for none) and whether the current mission is done.
public class MissionManager : Singleton<MissionManager>
{
    public int dangerMissionType = -1;
    public bool isFinishCurrentMission;
}
