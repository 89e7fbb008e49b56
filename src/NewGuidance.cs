using UnityEngine;
using UnityEngine.UI;

public class NewGuidance : MonoBehaviour
{



    private void Start()
    {
        
    }

    private void Update()
    {
    }

    public void PlayAni()
    {

    }

    private void Close()
    {
    }

    [SerializeField]
    private Button btnClose;

    /// <summary>
    /// Unlike btnClose, this field is private and not serialized, so it is never set from the
    /// Inspector.
    /// </summary>
    private Animation ani;


}
