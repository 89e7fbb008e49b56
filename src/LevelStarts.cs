using UnityEngine;

// The stars won on a level, shown under its map item: one child per star, the first `count` of them lit.
public class LevelStarts : MonoBehaviour
{
    public void SetData(int count)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i < count);
        }
    }
}
