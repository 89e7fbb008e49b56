using System;
using UnityEngine;

// The full-screen mask behind popups: fades in (ActiveMask), shows for a time and then calls back
// (PlayNormalMask), and fades out (PlayCloseMask).
public class UIMask : MonoSingleton<UIMask>
{
    public MaskType type;

    private CanvasGroup Group
    {
        get
        {
            CanvasGroup group = GetComponent<CanvasGroup>();
            return group != null ? group : gameObject.AddComponent<CanvasGroup>();
        }
    }

    public LTDescr ActiveMask(MaskType maskType, float time)
    {
        type = maskType;
        return LeanTween.alphaCanvas(Group, 1f, time);
    }

    public void PlayNormalMask(Action callback, float length)
    {
        ActiveMask(MaskType.Normal, length).setOnComplete(callback);
    }

    public void PlayCloseMask()
    {
        LeanTween.alphaCanvas(Group, 0f, 0.3f);
    }
}
