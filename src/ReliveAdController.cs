using BluePrint;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ReliveAdController : MonoBehaviour
{
    public Button mBtnRelive;

    private PracticeShootView mView;
    private int countDownTime = 3;
    [SerializeField] Text countDown;
    public GameObject goLoading, goPlay;
    [SerializeField] Button btnClose;

    private float mLastUpdate;
    private bool isUpdate;


    private void Awake()
    {
    }

    public void Show(PracticeShootView v)
    {
        // Show closes the view, and only OnClose reopens it, so OnClose relies on mView having
        // been set here.
        mView = v;
        mView.Close();
        countDownTime = 3;
        isUpdate = true;
        mLastUpdate = 0;
    }

    
	public void PlayMotivationalAds()
	{
        goLoading.SetActive(true);
        goPlay.SetActive(false);
        Action<bool> callback = delegate (bool success)
        {
            Debuger.LogError("sh====huode guanggao chenggong---success=" + success);
            if (success)
            {               
                OnClose();
                return;
            }
            //失败重试
            goLoading.SetActive(false);
            goPlay.SetActive(true);
        };
        SDKManager.instance.ShowRewardVideo("Relive_chance", delegate (bool success, string lbl, int amount)
        {
            callback(success);
        }, false);
    }

	public void OnClose()
	{
        mView.Open(false,false);
		gameObject.Destroy<GameObject>();
	}

	private void Update()
	{
    }
}
