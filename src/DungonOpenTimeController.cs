using UnityEngine;
using UnityEngine.UI;
using quarolio.data;

public class DungonOpenTimeController : MonoBehaviour
{
    private Image timeBg;
    private Text expiredTime;

    private int mLeftTime;
    private float mLastDelta;

    void Awake()
    {
        timeBg = transform.Find("timebg").GetComponent<Image>();
        expiredTime = transform.Find("timebg/DungonTime/DungonLefttimeLabel").GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        // Seconds left in the 48-hour period. For example, 3725 gives "1:02:05". When it is over
        // (or never started) the dungeon is built anew and its map drawn again.
        int leftTime = DungonLevelManager.Instance.GetLeftTime();
        if (leftTime <= 0 && DungonManager.Instance.BuildDungon(true))
        {
            DEventSys.Instance.SendEvent("BuildDungonMap");
            leftTime = DungonLevelManager.Instance.GetLeftTime();
        }

        // The text is rebuilt only when the second changes or the whole-second part of deltaTime
        // changes.
        if (leftTime != mLeftTime)
        {

            expiredTime.text = (leftTime / 3600).toStr("0") + ":" + (leftTime % 3600 / 60).toStr("00") + ":" + (leftTime % 60).toStr("00");

            mLeftTime = leftTime;

        }
        else if ((int)mLastDelta != (int)Time.deltaTime)
        {
            expiredTime.text = (leftTime / 3600).toStr("0") + ":" + (leftTime % 3600 / 60).toStr("00") + ":" + (leftTime % 60).toStr("00");

            mLastDelta = Time.deltaTime;
        }
    }
}
