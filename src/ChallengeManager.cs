/*
 * Builds two tables of challenge targets keyed by level, one for common play and one for practice,
 * from the achievement library, then passes those targets to the default stage list. Each
 * achievement entry gives a challenge type, a target value and a level. Four types always go to
 * the common table, and the rest go where the base mode from GetChallengeFileData for that level
 * sends them. GetGameType reads the same file data to turn a level into a game type.
 * InitChallengeData has to run before either table is read, since both stay null until then.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using quarolio;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class ChallengeManager
{
    /// <summary>
    /// Set on the first read of instance, so later reads return the same object without going back
    /// to Singleton&lt;ChallengeManager&gt;.Instance.
    /// </summary>
    private static ChallengeManager _instance;
    public static ChallengeManager instance {
        get {
            if (_instance == null)
                _instance = Singleton<ChallengeManager>.Instance;
            return _instance;
        }
    }

    /// <summary>
    /// 关卡编号   挑战数据
    /// </summary>
    public Dictionary<int, ChallengeDataDefine> commonChallengeData; 
    public Dictionary<int, ChallengeDataDefine> practiceChallengeData;

    /// <summary>
    /// Both tables are replaced on every call, so calling it again rebuilds them from the library
    /// instead of adding to the old ones.
    /// </summary>
    public void InitChallengeData() {
        commonChallengeData = new Dictionary<int, ChallengeDataDefine>();
        practiceChallengeData = new Dictionary<int, ChallengeDataDefine>();

        #region 添加 成就数据
        foreach (var d in AchievementLibrary.SingletonClass.DataDic) {
            int challengeType = d.Value.Parameter1;

            ChallengeDataDefine challengeData = null;

            // These four types skip the file data lookup and always land in the common table,
            // keyed by the entry's Value field.
            if(challengeType == 13001 || challengeType == 13003 || challengeType == 13005 || challengeType == 13007) {
                // 13001	单人进度——累计行驶距离
                // 13003	爆气阈值——数量
                // 13005	今日打开游戏
                // 13007	存储金币——数量

                int challengeValue = d.Value.Parameter2;
                int level = d.Value.Value;

                if (commonChallengeData.TryGetValue(level, out challengeData)) {
                    challengeData.level = level;

                    // A type repeated on one level keeps its largest target: entries of 13001 with
                    // values 100 and then 300 for level 5 leave 300, and a later 200 changes
                    // nothing.
                    if (!challengeData.contants.ContainsKey(challengeType)) {
                        challengeData.contants.Add(challengeType, challengeValue);
                    } else {
                        //挑战值越大，完成度越高
                        if (challengeData.contants[challengeType] < challengeValue)
                            challengeData.contants[challengeType] = challengeValue;
                    }
                } else {
                    // Only adding is blocked for level 0. A level 0 entry made by the other branch
                    // can still exist, and these types then merge into it.
                    if (level != 0) {//等于 0 是进游戏初始化发放的
                        commonChallengeData.Add(level, new ChallengeDataDefine() {
                            level = level,
                            contants = new Dictionary<int, int>() { { challengeType, challengeValue } }
                        });
                    }
                }
            } else {
                //竞速场挑战类型13002	竞速累计——距离
                //正式赛挑战类型
                //13004	爆气生存——时间
                //13006	训练场模式——近战次数
                //13008	跳跃模式——滞空距离
                //13009	进入 S 玩法相关 - 对战2P
                //13010	单车型行驶距离 - 特殊_鹫
                //13011	爆气生存玩法 - 爆气时间特殊_隼
                //13012	训练场——行驶距离
                //13013	训练场——速度时间
                //13014	训练场——受击次数
                //13015	跳跃模式——滞空距离
                //13016	练靶模式——范围跳跃——距离

                int challengeValue = d.Value.Parameter2;
                int level = d.Value.Value;

                // Every other type needs its level's file data. The first field names the base
                // mode, and Enum.Parse throws when it names no GameModeType member.
                List<string> challengeFileData = GetChallengeFileData(level);
                GameDefine.GameModeType gameModeType_base = (GameDefine.GameModeType)Enum.Parse(typeof(GameDefine.GameModeType), challengeFileData[0]);

                // A base mode other than START_COMMON or START_PRACTICE leaves the entry out of
                // both tables. Unlike the branch above, level 0 is kept here.
                if (gameModeType_base == GameDefine.GameModeType.START_COMMON) {
                    challengeData = null;

                    if (commonChallengeData.TryGetValue(level, out challengeData)) {
                        challengeData.level = level;

                        if (!challengeData.contants.ContainsKey(challengeType)) {
                            challengeData.contants.Add(challengeType, challengeValue);
                        } else {
                            //挑战值越大，完成度越高
                            if (challengeData.contants[challengeType] < challengeValue)
                                challengeData.contants[challengeType] = challengeValue;
                        }
                    }
                    else {
                        commonChallengeData.Add(level, new ChallengeDataDefine() {
                            level = level,
                            contants = new Dictionary<int, int>() { { challengeType, challengeValue } }
                        });
                    }
                } else if (gameModeType_base == GameDefine.GameModeType.START_PRACTICE) {
                    challengeData = null;

                    // Same largest-value merge as the common table, applied to practice levels.
                    if (practiceChallengeData.TryGetValue(level, out challengeData)) {
                        challengeData.level = level;

                        if (!challengeData.contants.ContainsKey(challengeType)) {
                            challengeData.contants.Add(challengeType, challengeValue);
                        } else {
                            //挑战值越大，完成度越高
                            if (challengeData.contants[challengeType] < challengeValue)
                                challengeData.contants[challengeType] = challengeValue;
                        }
                    } else {
                        practiceChallengeData.Add(level, new ChallengeDataDefine() {
                            level = level,
                            contants = new Dictionary<int, int>() { { challengeType, challengeValue } }
                        });
                    }
                }
            }
        }

        // Both tables are rebuilt by inserting levels from highest to lowest; keys and targets are
        // unchanged.
        commonChallengeData = 
            commonChallengeData.OrderByDescending(d => d.Key).ToDictionary(p => p.Key, p => p.Value);
        practiceChallengeData = 
            practiceChallengeData.OrderByDescending(d => d.Key).ToDictionary(p => p.Key, p => p.Value);

        // The challenge list's stages take the targets of their level.
        foreach (StageWrapperData stage in DataManager.Instance.gameWrapperData.DefaultGameDataList)
        {
            ChallengeDataDefine built;
            // The common table is checked first, so a level present in both gives the common
            // targets. The stage receives the table's own dictionary instance, shared and not
            // copied. Stages whose level is in neither table keep their current targets.
            if (commonChallengeData.TryGetValue(stage.challengeData.level, out built) || practiceChallengeData.TryGetValue(stage.challengeData.level, out built))
                stage.challengeData.contants = built.contants;
        }

        #endregion
    }

    /// <summary>
    /// Reads the base mode from the first field and the specific mode from the second. Both go
    /// through Enum.Parse, which throws on a name outside GameModeType.
    /// </summary>
    public Global.GameType GetGameType(int level) {
        List<string> data = GetChallengeFileData(level);
        GameDefine.GameModeType mode_base = (GameDefine.GameModeType)Enum.Parse(typeof(GameDefine.GameModeType), data[0]);
        GameDefine.GameModeType mode = (GameDefine.GameModeType)Enum.Parse(typeof(GameDefine.GameModeType), data[1]);

        if (mode_base == GameDefine.GameModeType.START_COMMON) {
            // Under the common base only S_PLAY_MP gives Multi; any other mode gives Single.
            switch (mode) {
                case GameDefine.GameModeType.S_PLAY_SP:
                    return Global.GameType.Single;
                case GameDefine.GameModeType.S_PLAY_MP:
                    return Global.GameType.Multi;
                default:
                    return Global.GameType.Single;
            }
        } else if (mode_base == GameDefine.GameModeType.START_PRACTICE) {
            switch (mode) {
                case GameDefine.GameModeType.PD_PLAY_RUSH:
                    return Global.GameType.PractiseRush;
                case GameDefine.GameModeType.PD_PLAY_MELEE_WEAPON:
                    return Global.GameType.PractiseMelee;
                case GameDefine.GameModeType.PD_PLAY_JUMP:
                    return Global.GameType.PractiseJump;
                case GameDefine.GameModeType.PD_PLAY_RANGE_JUMP:
                    return Global.GameType.PractiseRangeJump;
                // An unmatched practice mode is logged with its level and then returns Single, as
                // does a base mode that is neither common nor practice.
                default:
                    Debug.Log("Achievement_练习场成就关联错误！ mode = " + mode + " level = " + level);
                    break;
            }
        }

        return Global.GameType.Single;
    }
}
