using System.Collections.Generic;
using UnityEngine;

// The reward box: the items chosen into it, in order.
public class RewardBox : MonoBehaviour
{
    public List<RewardBoxItem> items = new List<RewardBoxItem>();

    public void AppendItem(RewardBoxItem item)
    {
        items.Add(item);
    }
}
