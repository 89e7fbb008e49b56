using System.Collections.Generic;
using System.Linq;
using quarolio;

// The challenge stages by mode, made from the challenge table: each stage carries its challenge,
// its own progress per mode (from the saved profile) and its mode's level count.
public class GameWrapperData
{
    public List<StageWrapperData> DefaultGameDataList;
    public List<StageWrapperData> TimeLimitGameDataList = new List<StageWrapperData>();
    public List<StageWrapperData> FinalDefaultDataList = new List<StageWrapperData>();

    public GameWrapperData()
    {
        List<ChallengeDataDefine> rows = DBManager.Instance.Tables.ChallengeData;
        DefaultGameDataList = rows.Select((row, i) =>
        {
            row.mode = GameMode.DEFAULT;
            StageWrapperData stage = new StageWrapperData
            {
                challengeData = row,
                stageID = row.ID,
                stageInsertIndex = i,
                maxLevel = rows.Count,
                mode = GameMode.DEFAULT
            };
            stage.challengeInfo = ChallengeManager.instance.LoadChallengeInfos(stage);
            return stage;
        }).ToList();
    }

    // DEFAULT, SPECIAL and CROWN_HUNT share one list.
    public List<StageWrapperData> GetStageList(GameMode mode)
    {
        switch (mode)
        {
            case GameMode.TIME_LIMIT:
                return TimeLimitGameDataList;
            case GameMode.FINAL:
                return FinalDefaultDataList;
            default:
                return DefaultGameDataList;
        }
    }

    // The stage of a mode whose challenge has the given id (null for none).
    public StageWrapperData GetStageInfo(GameMode mode, int challengeID)
    {
        return GetStageList(mode).FirstOrDefault(stage => stage.stageID == challengeID);
    }
}

public static class GameModeExtensions
{
    // The last stage of a mode, which holds the mode's level count.
    public static StageWrapperData GetStrategyWapper(this GameMode mode)
    {
        return DataManager.Instance.gameWrapperData.GetStageList(mode).Last();
    }
}
