// The stage being played: its place in the level pack, its info, and whether it was failed.
public class MyStageManager
{
    public int levelPlace;
    public bool isFail;
    public StageInfo currentStage = new StageInfo();

    public class StageInfo
    {
        public int StageId;
    }
}
