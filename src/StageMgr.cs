using UnityEngine;

// The stage the weapon models stand on in the hall (the scene object named "Stage"), and the level
// loaded behind the hall (0 while none is).
public class StageMgr
{
    public int leavel;

    public void HideStage()
    {
        GameObject stage = GameObject.Find("Stage");
        if (stage != null)
        {
            stage.SetActive(false);
        }
    }
}
