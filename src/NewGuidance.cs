using UnityEngine;
using UnityEngine.UI;

public class NewGuidance : MonoBehaviour
{



    private void Start()
    {
        btnClose.onClick.AddListener(Close);
    }

    private void Update()
    {
    }

    // Shows the guide and plays its animation (the one on this object).
    public void PlayAni()
    {
        gameObject.SetActive(true);
        ani = GetComponent<Animation>();
        ani.Play();
    }

    private void Close()
    {
        gameObject.SetActive(false);
    }

    [SerializeField]
    private Button btnClose;

    /// <summary>
    /// Unlike btnClose, this field is private and not serialized, so it is never set from the
    /// Inspector.
    /// </summary>
    private Animation ani;


}
