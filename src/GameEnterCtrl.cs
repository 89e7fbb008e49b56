/*
 * A level-entry button: OnEnter reads the level number shown in curLevel, sets the coin reward for
 * that level and loads it through loadScene. Awake sets loadScene to a delegate that first tells
 * EnterViewPanel which level is entered and then has the scene's SceneMgr load it, so entering
 * works only after Awake has run.
 */
using System;
using AW.Core;
using VELVEREN.Data;
using UnityEngine;
using UnityEngine.UI;

public class GameEnterCtrl : MonoBehaviour
{
    public Button btn_Enter;
    public Action<int> loadScene;
    public Text text;
    public Text curLevel;
    public Animation mAnim;

    private const string UNLOCK_ENTER_BTN = "UNLOCK_ENTER_BTN";
    private int btnUnlockLv;
    private int btnShowLv;
    public PlayerProxy pProxy;
    public string LOCKED_ANI = "play_start_locked";
    public string ON_UNLOCK = "play_start_unlock";
    public string UNLOCKED = "play_start_unlocked";

    private void Awake()
    {
        // The level entered is the one played; it loads through the scene's SceneMgr, as the level chosen elsewhere is.
        loadScene = level =>
        {
            EnterViewPanel.OnLevelEnter(level);
            // SceneMgr is looked up on each load, so one must be in the scene at that moment.
            FindObjectOfType<SceneMgr>().LoadScene(level);
        };
    }

    // The enter button: enters the level shown.
    public void OnEnter()
    {
        OnLevelEnter();
    }

    /// <summary>
    /// Clears the UI selection, pauses the AnimationPlayer on mAni's object and plays the common1_7
    /// sound.
    /// </summary>
    public void PlayAni(Animation mAni, string aniName, float interval, bool loop = false)
    {
        // 取消选中
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
        mAni.GetComponent<AnimationPlayer>().PauseAnimation();
        SoundCtrl.PlaySE("common1_7", 2);
    }

    public void OnLevelEnter()
    {
        // The text must match a listed level exactly, e.g. 10 gives 400 coins and loads level 10,
        // 140 gives 2000; any other text, such as 15, does nothing.
        switch (curLevel.text)
        {
            case "10":
                PlayerData.Instance.rewardCoin = 400;
                loadScene(10);
                break;
            case "20":
                PlayerData.Instance.rewardCoin = 500;
                loadScene(20);
                break;
            case "30":
                PlayerData.Instance.rewardCoin = 500;
                loadScene(30);
                break;
            case "40":
                PlayerData.Instance.rewardCoin = 600;
                loadScene(40);
                break;
            case "50":
                PlayerData.Instance.rewardCoin = 700;
                loadScene(50);
                break;
            case "60":
                PlayerData.Instance.rewardCoin = 700;
                loadScene(60);
                break;
            case "70":
                PlayerData.Instance.rewardCoin = 1000;
                loadScene(70);
                break;
            case "80":
                PlayerData.Instance.rewardCoin = 1000;
                loadScene(80);
                break;
            case "90":
                PlayerData.Instance.rewardCoin = 1000;
                loadScene(90);
                break;
            case "100":
                PlayerData.Instance.rewardCoin = 1000;
                loadScene(100);
                break;
            case "110":
                PlayerData.Instance.rewardCoin = 1000;
                loadScene(110);
                break;
            case "120":
                PlayerData.Instance.rewardCoin = 1000;
                loadScene(120);
                break;
            case "130":
                PlayerData.Instance.rewardCoin = 1000;
                loadScene(130);
                break;
            case "140":
                PlayerData.Instance.rewardCoin = 2000;
                loadScene(140);
                break;
            default:
                break;
        }
    }
}
