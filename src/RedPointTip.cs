using UnityEngine;
using UnityEngine.UI;

// A red point telling of something new. Refresh shows it; with showOrHide set it blinks (shown,
// then hidden, each half second), else it stays shown.
public class RedPointTip : MonoBehaviour
{
    public bool showOrHide = true;

    private float mBlinkTime;

    public void Refresh()
    {
        gameObject.SetActive(true);
        mBlinkTime = 0f;
        SetShown(true);
    }

    private void Update()
    {
        if (showOrHide)
        {
            mBlinkTime += Time.deltaTime;
            SetShown((int)(mBlinkTime / 0.5f) % 2 == 0);
        }
    }

    private void SetShown(bool shown)
    {
        Image image = GetComponent<Image>();
        if (image != null)
        {
            image.enabled = shown;
        }
    }
}
