using System.Collections.Generic;
using UnityEngine;

// The map scene's ad bet: the skills staked (the scene's skill items) and the bet placed with them.
public class MapScene4Ads : MonoBehaviour
{
    public class PlayerDatas
    {
        public List<SkillItemNode> skills = new List<SkillItemNode>();

        public void SetSkillDatas(SkillItemNode[] nodes)
        {
            skills = new List<SkillItemNode>(nodes);
        }

        public void ResetSkillData()
        {
            skills.Clear();
        }
    }

    public PlayerDatas MultiplePlayerDatas = new PlayerDatas();

    public int bet;

    public void OnClickBet()
    {
        bet = MultiplePlayerDatas.skills.Count;
    }
}

// A skill item of the map scene.
public class SkillItemNode : MonoBehaviour
{
}

// The support skill chooser: the bag level of the support box chosen last, if any.
public class SkillChoiceView : MonoBehaviour
{
    public class SupportChoice
    {
        public int currentBagLevel;
    }

    public SupportChoice chosen;

    public SupportChoice GetSupportChooseRecodeDate()
    {
        return chosen;
    }
}

public static class NDevelopPlayerPrefs
{
    // 1 when the booster box is switched on.
    public static int GetBoosterBoxState()
    {
        return PlayerPrefs.GetInt("BoosterBoxState", 0);
    }
}

// The coins of the map's game round.
public static class MapManager
{
    public static int _gameCoin;
}

// Set while an enter dialog over the map takes the touches; its close hands them back to the map.
public static class MapContainerManager
{
    public static bool touchControl;
}

// Set while the camera shakes.
public static class ShakeSystem
{
    public static bool isShaking;
}

// The enter view's lucky draw.
public class RandomDrawManager : MonoBehaviour
{
}
