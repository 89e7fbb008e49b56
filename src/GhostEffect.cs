using UnityEngine;

// The ghost shown over the loading scene; it fades in when told.
public class GhostEffect : MonoBehaviour
{
    public float fadeTime = 1f;
    private CanvasGroup mGroup;

    public void FadeActive()
    {
        gameObject.SetActive(true);
        mGroup = GetComponent<CanvasGroup>();
        if (mGroup != null)
            mGroup.alpha = 0f;
    }

    private void Update()
    {
        if (mGroup != null && mGroup.alpha < 1f)
            mGroup.alpha = Mathf.Min(1f, mGroup.alpha + Time.deltaTime / fadeTime);
    }
}
