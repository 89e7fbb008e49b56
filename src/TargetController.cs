using UnityEngine;

// The target of a level seen from the obstacle cue: the prompt and obstacle kinds it shows.
public class TargetController : MonoBehaviour
{
    public enum TargetPromptType
    {
        targetPromptNone,
    }

    public enum ObstacleType
    {
        ObstacleNone,
    }
}
