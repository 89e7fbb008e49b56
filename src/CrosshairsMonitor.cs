using UnityEngine;

// The on-screen crosshair of the battle view: its size and the monster mark shown inside it.
public class CrosshairsMonitor : MonoBehaviour
{
    public bool isShowMonsterImg;
    public GameObject monsterImg;

    public void SetCrossHair(float scale)
    {
        transform.localScale = Vector3.one * scale;
        if (monsterImg != null)
        {
            monsterImg.SetActive(isShowMonsterImg);
        }
    }
}
