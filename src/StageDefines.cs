using quarolio;

// A weekly stage: the final score of each of its five rounds.
public class StageWeekDataDefine : StageWrapperData
{
    public int[] Score = new int[5];
}

// A recommended stage: the final scores of its rows, five a row.
public class NormalRecommendData : StageWrapperData
{
    public int[] Scores;
}

// A stage the player made: its chapter (0 or less for the default challenge).
public interface StageCustomerDataDefine
{
    int chapter { get; }
}

// The challenge being entered: the stage chosen on the map, with its challenge row and level.
public class CurChallengeData
{
    public ChallengeDataDefine Challenge;
    public int challengeID;
    public int ChallengeLevel;
    public int awardSkill;

    public CurChallengeData(StageWrapperData stage)
    {
        Challenge = stage.challengeData;
        challengeID = stage.stageID;
        ChallengeLevel = stage.stageID;
    }
}

public partial class Global
{
    // Set by the map when a stage is chosen.
    public static CurChallengeData _CurChallengeData;
}

public static class ChallengeDataDefineEx
{
    extension(ChallengeDataDefine challenge)
    {
        // The challenge's level: its id.
        public int ChallengeLevel => challenge.ID;

        // The map challenge's constraint: the row's own constraint columns.
        public ChallengeDataDefine mapChallengeConstraint => challenge;

        public ChallengeDataDefine GetMapChallengeConstraint() => challenge;
    }
}
