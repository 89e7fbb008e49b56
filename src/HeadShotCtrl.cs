using UnityEngine;

// The head-shot effect of the battle view.
public class HeadShotCtrl : MonoBehaviour
{
}
