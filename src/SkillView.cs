using UnityEngine;
using quarolio.data;

// The skill button of the arcade mode, ready again for the player when a round starts.
public class SkillView : MonoBehaviour
{
    public GameObject readyMark;
    public PlayerInfo player;

    public void SetSkillReady(PlayerInfo player)
    {
        this.player = player;
        readyMark.SetActive(true);
    }
}
