// A mate's button on the mates page: its frame, the head of a mate the player has, and the red point of a mate ready to claim.
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class MateButton : MonoBehaviour
{
    [SerializeField]
    private Image frame;

    [SerializeField]
    private Image head;

    [SerializeField]
    private GameObject redPoint;

    public void SetUI(bool isOpen, string frameName, Sprite headSprite = null)
    {
        frame.sprite = ResManager.Instance.LoadAsset<SpriteAtlas>("UI/SpriteAtlas", "UI_partnerOther").GetSprite(frameName);
        head.gameObject.SetActive(isOpen);
        head.sprite = headSprite;
    }

    public void ShowRedPoint(bool show = true)
    {
        redPoint.SetActive(show);
    }
}
