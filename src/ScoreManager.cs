using System;
using System.Collections.Generic;

// The battle's score display: the items that add to a scoring shot and the tip of the score.
public class ScoreManager
{
    public readonly List<ConfProxy.ItemInfo> itemComponents = new List<ConfProxy.ItemInfo>();
    public uint markedScore;
    public string scoreTips;

    // Marks the shot's items and score (kept with the earlier ones when add is true), then done.
    public void MarkItemComponents(ConfProxy.ItemInfo[] items, uint score, bool add, Action done)
    {
        if (!add)
            itemComponents.Clear();
        itemComponents.AddRange(items);
        markedScore = score;
        if (done != null)
            done();
    }

    public void clearItemComponentData()
    {
        itemComponents.Clear();
        markedScore = 0;
    }

    public void ShowScoreTips()
    {
        scoreTips = "+" + markedScore + " (" + ShootStatics.Score + ")";
    }
}
