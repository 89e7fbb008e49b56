using UnityEngine;

// The change to another stage: it sets the stage in the user's data and opens the fight scene.
public class StageLevelChange : MonoBehaviour
{
    public void switchScene(int stageId)
    {
        GameSys.Instance._ModelMgr.GetModel<UserProxy>().miscData.major_info.stage_id = stageId;
        Lobby.GoToScene(AppRoot.AppSceneName.Fight);
    }
}
