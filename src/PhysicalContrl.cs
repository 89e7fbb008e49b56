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
	private int intervals
	{
		get
		{
			return 0;
		}
	}
	void Start()
	{
	}
	void Update()
	{
	}
	void Init()
	{
	}

    public void SetPhysicalVaule()
    {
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
