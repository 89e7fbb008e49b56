using UnityEngine;
using UnityEngine.UI;

// Picks the level to play in a challenge chapter: shows the chapter picked out of the mode's levels.
public class PickIndexView : MonoBehaviour
{
    public Text indexText;

    public int maxLevel;
    public int pickedIndex;

    public void ConfigureDataAndUi(int maxLevel, int index)
    {
        this.maxLevel = maxLevel;
        pickedIndex = index;
        indexText.text = (index + 1) + "/" + maxLevel;
    }
}
