using UnityEngine;
using UnityEngine.UI;

// The tip telling of a buff added, with the buff's type.
public class AttributeTip : MonoBehaviour
{
    public Text text;

    public void Init(UpdateBuffInfo buff)
    {
        text.text = "+" + (RewardType)buff.type;
    }
}
