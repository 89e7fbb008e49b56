using System;
using UnityEngine;

// A pooled effect that plays for its lifetime, then reports that it finished and hides.
public class DestroyThisGameObject : MonoBehaviour
{
    public float lifeTime = 3f;
    public event Action m_OnFinish;

    public void Play()
    {
        gameObject.SetActive(true);
        CancelInvoke();
        Invoke("Finish", lifeTime);
    }

    private void Finish()
    {
        m_OnFinish?.Invoke();
        gameObject.SetActive(false);
    }
}
