using UnityEngine;

// Debug aid: logs the loaded target's row id and world id.
public class TestInfoTool : MonoBehaviour
{
    private void Start()
    {
        TargetNode node = GetComponent<TargetNode>();
        if (node != null)
            Debug.Log("target " + name + " id:" + node.ID + " world:" + node.worldId);
    }
}
