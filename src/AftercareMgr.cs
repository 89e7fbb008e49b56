using UnityEngine;
using UnityEngine.UI;

// The lives shown in the battle.
public class AftercareMgr : MonoBehaviour
{
    public Text lifeText;

    public void UpdateLife(int life)
    {
        lifeText.text = life.ToString();
    }
}
