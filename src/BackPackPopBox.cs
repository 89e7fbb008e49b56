using UnityEngine;

// The backpack's pop-up box: while shown it is the panel a video is cast from (ShowData), and it
// counts the ammo videos gave.
public class BackPackPopBox : MonoBehaviour
{
    public class VideoCastData
    {
        public int vedio_times;
    }

    private readonly VideoCastData videoCast = new VideoCastData();

    private void OnEnable()
    {
        ShowData.ins.fromPanel = this;
    }

    public VideoCastData GetVideoCastData()
    {
        return videoCast;
    }
}
