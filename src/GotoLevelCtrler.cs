using System;

// Moves the player's flag on the dungeon map to a cell; the callback runs once it is there.
public class GotoLevelCtrler : Singleton<GotoLevelCtrler>
{
    public int levelGroup;
    public int cellInfoID;

    public void Init(int group, int gotoCellInfoID, Action onArrived)
    {
        levelGroup = group;
        cellInfoID = gotoCellInfoID;
        onArrived();
    }
}
