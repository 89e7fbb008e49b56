using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

public partial class ChallengeManager
{
    // The player's progress per challenge mode, by the mode's number.
    public List<ChallengeInfo> ChallengeInfos = System.Enum.GetValues(typeof(GameMode)).Cast<GameMode>()
        .Select(mode => new ChallengeInfo { Mode = (int)mode }).ToList();

    // A level's challenge file (Config/Challenge/<level>): its base mode, then its sub-mode. A level
    // without a file is a common one played single (GetGameType's default).
    public List<string> GetChallengeFileData(int level)
    {
        TextAsset file = Resources.Load<TextAsset>("Config/Challenge/" + level);
        return (file != null ? file.text : "START_COMMON,S_PLAY_SP").Trim().Split(',').ToList();
    }

    // The challenges of a mode's stages, in stage order.
    public List<ChallengeDataDefine> GetChallengeConfig(GameMode mode)
    {
        return DataManager.Instance.gameWrapperData.GetStageList(mode).Select(stage => stage.challengeData).ToList();
    }

    // The challenge of a chapter of the mode shown.
    public ChallengeDataDefine GetChallengeLevelConfig(int chapterID)
    {
        return DataManager.Instance.gameWrapperData.GetStageList(GameConfig.currentGameMode)[chapterID].challengeData;
    }
}
