using UnityEngine;

// What is on show: the panel a video or a box was opened from.
public class ShowData
{
    public static readonly ShowData ins = new ShowData();

    public MonoBehaviour fromPanel;
}
