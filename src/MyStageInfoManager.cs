using quarolio;
using UnityEngine;

// The player's stages: the stage table id being played and the stages opened (saved), all of them
// once every level of the level table is open.
public class MyStageInfoManager : Singleton<MyStageInfoManager>
{
    private const string OpenedKey = "OpenedStage";

    public int curStageTableId;

    public void OpenNextStageIndex()
    {
        PlayerPrefs.SetInt(OpenedKey, Mathf.Max(PlayerPrefs.GetInt(OpenedKey, 0), curStageTableId));
        PlayerPrefs.Save();
    }

    public bool IsFinished()
    {
        return PlayerPrefs.GetInt(OpenedKey, 0) >= DBManager.Instance.Tables.Level.Count;
    }
}
