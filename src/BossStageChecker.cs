// Whether the latest stage entered is a boss stage.
public class BossStageChecker
{
    public static readonly BossStageChecker BossLatest = new BossStageChecker();

    public bool State;
}
