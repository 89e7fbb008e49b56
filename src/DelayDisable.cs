using UnityEngine;

// An effect that shows for a while and then hides itself.
public class DelayDisable : MonoBehaviour
{
    public float delay = 1f;

    private void OnEnable()
    {
        Invoke("Disable", delay);
    }

    public void Disable()
    {
        CancelInvoke();
        gameObject.SetActive(false);
    }

    // Shows the effect again from the start.
    public void Reset()
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
