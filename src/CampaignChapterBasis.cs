using UnityEngine;

// The campaign's chapters: a stage's chapter (ten stages each), and its attack rewards.
public class CampaignChapterBasis
{
    public class ChapterEnumSpecial
    {
        public int chapter;

        // A draw of the chapter's attack reward: half the time none (0), else the reward id
        // kept (when one is) or one of the buffs 14 to 17.
        public int GetRandomAttackRewardId(int keptId)
        {
            if (Random.Range(0, 2) == 0)
            {
                return 0;
            }
            return keptId != 0 ? keptId : Random.Range(14, 18);
        }
    }

    public ChapterEnumSpecial GetChapterEnum(int stageID)
    {
        return new ChapterEnumSpecial { chapter = stageID / 10 + 1 };
    }
}
