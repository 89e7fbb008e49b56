/*
 * Writes "SECTOR" and the chosen challenge ID into levelText when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSetter : MonoBehaviour {
    public Text levelText;

    void Start()
    {
        var levelCfg = GameMenuInst.m_iChallengelID;
        if (levelText != null)
        {
            levelText.text = string.Format("SECTOR {0}", levelCfg);
        }
    }
}
