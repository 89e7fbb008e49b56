/*
 * Offers a relive during practice shooting. Show closes the shooting view and starts a
 * three-second countdown in real time. Pressing relive requests a rewarded video: success revives
 * the player and closes the offer, while failure brings back the play button. OnClose reopens the
 * view and destroys this object; it uses mView without a check, so Show must run first.
 */
using BluePrint;
using System;
using UnityEngine;
using UnityEngine.UI;
using VELVEREN.Util;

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


    // Relive plays the ad; close gives the relive up.
    private void Awake()
    {
        mBtnRelive.onClick.AddListener(PlayMotivationalAds);
        btnClose.onClick.AddListener(OnClose);
    }

    public void Show(PracticeShootView v)
    {
        mView = v;
        // The view stays closed while the offer is up, and OnClose reopens it.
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
            DebugEx.LogError("sh====huode guanggao chenggong---success=" + success);
            if (success)
            {               
                mView.PlayerRelive();
                OnClose();
                // OnClose has destroyed this object, so returning here keeps the failure-state UI
                // code from running.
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
		Destroy(gameObject);
	}

	// The offer counts down each second of real time (the battle's time stands still behind it)
	// while no ad is coming; at 0 it is given up.
	private void Update()
	{
        if (!isUpdate || goLoading.activeSelf)
            return;
        mLastUpdate += Time.unscaledDeltaTime;
        if (mLastUpdate < 1f)
            return;
        // Subtracting 1 keeps the leftover fraction, so ticks don't drift: after a 1.3 s frame,
        // one tick happens and 0.3 carries over.
        mLastUpdate -= 1f;
        countDownTime--;
        countDown.text = countDownTime.ToString();
        if (countDownTime <= 0)
        {
            // isUpdate is cleared first, so later frames cannot close the offer a second time.
            isUpdate = false;
            OnClose();
        }
    }
}
