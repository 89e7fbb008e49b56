/*
 * Hides this object at start and shows it again after TimeDelayToReactivate seconds.
 */
using UnityEngine;

public class DemoReactivator : MonoBehaviour
{
    public float TimeDelayToReactivate = 0;
    private void Start()
    {
        
        gameObject.SetActive(false);
        Invoke(nameof(Reactivate), TimeDelayToReactivate);
    }

    private void Reactivate()
    {
        gameObject.SetActive(true);
    }
}
