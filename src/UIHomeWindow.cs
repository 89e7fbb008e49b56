using UnityEngine;

// The battle's home window: its score display.
public class UIHomeWindow : MonoBehaviour
{
    public ScoreManager scoreMgr = new ScoreManager();
}
