// Stand-in for NGUI's UICamera (NGUI not available): the UI camera component, found by Instance.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    private static UICamera instance;

    public Camera mCamera;

    public static UICamera Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<UICamera>();
            }
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
        mCamera = GetComponent<Camera>();
    }
}
