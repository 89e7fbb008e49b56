using UnityEngine;

// The iOS panel that restores the purchases of the store account.
public class RestorePanelForIOS : MonoBehaviour
{
}
