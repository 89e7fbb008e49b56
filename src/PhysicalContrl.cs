using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PhysicalContrl : MonoBehaviour
{
	/// <summary>
	/// Static, so every PhysicalContrl instance shares it and it outlives any single scene object.
	/// </summary>
	public static int physicalVaule { get; set; }
	// Seconds left until the next point: the 30-minute step less the time since the last one.
	private int intervals
	{
		get
		{
			return times - ((int)DataManager.Manager<ServerTimeSync>().CurServerTimestamp - preTimeStamp);
		}
	}
	void Start()
	{
		Init();
	}
	// Each frame a point due is given, and the stamina, the time to the next point and whether
	// it runs (below the cap) are told to OnChange.
	void Update()
	{
		if (intervals <= 0)
		{
			SetPhysicalVaule();
		}
		physicalVaule = WeaponNode.Tili;
		isShow = physicalVaule < Global.physicalStandard;
		int left = intervals;
		countDown_text = string.Format("{0:00}:{1:00}", left / 60, left % 60);
		if (OnChange != null)
		{
			OnChange(physicalVaule, countDown_text, isShow);
		}
	}
	// The time of the last point, kept beside the player's data (a new player has none).
	void Init()
	{
		preTimeStamp = PlayerPrefs.GetInt("PhysicalTimeStamp", 0);
	}

    // The points due since the last one (one each 30 minutes) are the player's, up to the cap
    // (physicalStandard); while full, the next point counts from now. A new player fills up.
    public void SetPhysicalVaule()
    {
        quarolio.data.PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        incrementalAssets = Mathf.Min((times - intervals) / times, Mathf.Max(Global.physicalStandard - player.Hp, 0));
        player.Hp += incrementalAssets;
        preTimeStamp = player.Hp >= Global.physicalStandard ? (int)DataManager.Manager<ServerTimeSync>().CurServerTimestamp : preTimeStamp + incrementalAssets * times;
        PlayerPrefs.SetInt("PhysicalTimeStamp", preTimeStamp);
        DataManager.Manager<PlayerManager>().Save();
    }

	IEnumerator CountDown(int countdownTime)
	{
        return null;
	}

    private string countDown_text = "";

    public static int preTimeStamp;

    int currRedundant;

    /// <summary>
    /// The 30-minute refill step in seconds: 30 * 60 = 1800.
    /// </summary>
    const int times = 30 * 60;

    private bool isShow;
    private bool isCountDown;

    public static int incrementalAssets;

    public Action<int,string,bool> OnChange;

    private int mIncreaseParam = 0;
}
