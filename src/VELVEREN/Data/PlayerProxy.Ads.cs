namespace VELVEREN.Data
{
    // What the ad timing reads of the player's progress: levels are numbered chapter * 100 + n.
    public partial class PlayerProxy
    {
        public bool BattleResult;
        public int BattleResult_MaxLevel;
        public bool FreeNewChapterOpen;
        public bool MainPanelShowingMainChapter;

        public int OpenedMaxLevel
        {
            get { return maxlevel; }
        }

        public int OpenedChapterIndex
        {
            get { return maxlevel / 100; }
        }
    }
}
