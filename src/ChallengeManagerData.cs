using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

public partial class ChallengeManager
{
    // The chapter chosen per challenge mode, by the mode's number.
    public List<ChallengeInfo> ChallengeInfos = System.Enum.GetValues(typeof(GameMode)).Cast<GameMode>()
        .Select(mode => new ChallengeInfo { Mode = (int)mode }).ToList();

    // A stage's own progress per mode, loaded from the saved profile: the stage (its place in the
    // list) is its chapter; the chapters reached are the levels passed, the next one is where the
    // unlock shows; a silver or gold medal won on the stage's level gives its marks.
    public List<ChallengeInfo> LoadChallengeInfos(StageWrapperData stage)
    {
        VELVEREN.Data.PlayerProxy profile = VELVEREN.Data.PlayerProxy.Instance;
        int reached = profile != null ? profile.maxlevel : 0;
        VELVEREN.Data.ShootPhase medal = profile != null ? profile.getMedal(stage.challengeData.level) : VELVEREN.Data.ShootPhase.None;
        return System.Enum.GetValues(typeof(GameMode)).Cast<GameMode>().Select(mode => new ChallengeInfo
        {
            Mode = (int)mode,
            Charpterid = stage.stageInsertIndex,
            Starlevel = reached,
            Unlocklevel = reached,
            Silver = medal == VELVEREN.Data.ShootPhase.Silver ? reached + 1 : 0,
            Goldlevel = medal >= VELVEREN.Data.ShootPhase.Gold ? reached : -1
        }).ToList();
    }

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
