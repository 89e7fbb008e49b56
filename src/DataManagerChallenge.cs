using UnityEngine;

// The challenge part of the game data: the stages, the modes whose unlock is still to be shown,
// the ad rewards, and the item the challenge list picked first.
public partial class DataManager
{
    // Per mode (by number): true while its unlock animation has not played yet.
    public bool[] userChallengeLock = new bool[System.Enum.GetValues(typeof(GameMode)).Length];

    public AdsInfo adsInfo = new AdsInfo();

    // x: the index of the challenge item picked first.
    public Vector2 firstClickLocation;

    public GameWrapperData gameWrapperData
    {
        get { return Singleton<GameWrapperData>.Instance; }
    }

    public StageWrapperData GetStageData(GameMode mode, int challengeID)
    {
        return gameWrapperData.GetStageInfo(mode, challengeID);
    }

    public Vector2 GetFirstCilckLocation()
    {
        return firstClickLocation;
    }
}

// The rewards the player got by ads: the hour (since 1970) until which damage is doubled.
public class AdsInfo
{
    public float doubledDamageTime = PlayerPrefs.GetFloat("AdsInfo.doubledDamageTime", 0f);

    public void Save()
    {
        PlayerPrefs.SetFloat("AdsInfo.doubledDamageTime", doubledDamageTime);
        PlayerPrefs.Save();
    }
}
