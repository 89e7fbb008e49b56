// Stand-in for the Adjust SDK's Adjust component (com.adjust.sdk): held by the boot object; no attribution here.
using UnityEngine;

namespace com.adjust.sdk
{
    public class Adjust : MonoBehaviour
    {
    }
}
