using UnityEngine;

// The blood point marker shown on the battle screen until a reward is taken.
public class HaemalPointCtrl : MonoBehaviour
{
}
