/*
 * Shows a floating currency-change popup, either over a target in the scene or at a point on a UI
 * canvas. Each static entry point loads and instantiates a prefab, parents it, and stores on the
 * new instance the camera (null for screen-space overlay canvases) and a hit position. It then
 * sets the icon and text through SetItemInfo and starts the matching animation clip. The UI path
 * also places the popup in canvas-local space and pulls it back inside the screen's left and right
 * edges.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemTips : MonoBehaviour
{
    public enum TipsType
    {
        Heart,
        Gold
    }

    [SerializeField] Image currencyImg;
    [SerializeField] Text currencyVaule;
    [SerializeField] Sprite heart;
    [SerializeField] Sprite gold;
    [SerializeField] RectTransform rect;

    [HideInInspector]
    public Vector3 hitPos;

    [HideInInspector]
    public Camera mCamera;
    [SerializeField] Animation ani;
    [HideInInspector]
    public float width,Height;

    public void SetItemInfo(TipsType tType, int val)
    {
        switch (tType)
        {
            case TipsType.Heart:
                {
                    currencyImg.sprite = heart;
                    break;
                }
            case TipsType.Gold:
                {
                    currencyImg.sprite = gold;
                    break;
                }
        }
        // Negative values already carry their minus sign from ToString, so only zero and positive
        // amounts get a "+" prefix: -5 shows "-5", and 0 shows "+0".
        if (val < 0)
        {
            currencyVaule.text = val.ToString();
        }
        else
        {
            currencyVaule.text =  "+" + val.ToString();
        }
    }

    public void PlayAni()
    {
        ani.Play("ItemTips");
    }

    public void PlayAniInUI()
    {
        ani.Play("ItemTipsInUI");
    }
    public static void ShowItemTips(TipsType tType, int addVal, TargetObject target, Canvas c)
    {
        GameObject obj = Res.ResourceManager.LoadBundledAsset("prefabs/effects/npcs/ItemTips.prefab") as GameObject;
        GameObject goNew = Object.Instantiate(obj) as GameObject;
        goNew.transform.SetParentNormal(target.transform);
        ItemTips view = goNew.GetComponent<ItemTips>();
        // RectTransformUtility expects a null camera for overlay canvases; every other render mode
        // uses the canvas's world camera.
        Camera camera = c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera;
        view.mCamera = camera;
        // A critical hit anchors the popup at the target's crit point instead of its hit point.
        Vector3 pos = target.isCritical ? target.CritPoint() : target.HitPoint();
        view.hitPos = pos;
        view.SetItemInfo(tType, addVal);
        view.PlayAni();
    }

    public static void ShowItemTipsInUI(TipsType tType, int addVal, Vector3 localPos, Canvas c)
    {
        GameObject obj = Res.ResourceManager.LoadBundledAsset("prefabs/effects/ui_new/ItemTips.prefab") as GameObject;
        GameObject goNew = Object.Instantiate(obj) as GameObject;
        goNew.transform.SetParentNormal(c.transform);
        ItemTips view = goNew.GetComponent<ItemTips>();
        Camera camera = c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera;
        view.mCamera = camera;

        RectTransform rt = view.transform.GetComponent<RectTransform>();
        // With a 800x600 screen, a 200x100 rect and localPos.y = 100, delVec is (100, 300 - (100 +
        // 50)) = (100, 150). If screenPos is the screen centre (400, 300), the local position
        // below becomes (500, 450) - (400, 300) = (100, 150).
        Vector2 delVec = new Vector2(rt.rect.size.x / 2, Screen.height/2 - (localPos.y+ rt.rect.size.y / 2));

        Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(view.mCamera, localPos);

        Vector2 targetLocalVec = (screenPos+ delVec) - new Vector2(Screen.width/2, Screen.height/2);

        view.transform.localPosition =new Vector3(targetLocalVec.x, targetLocalVec.y, 0);
        // The popup's own position is converted back to screen space, so the edge checks below
        // test where it actually landed.
        screenPos = RectTransformUtility.WorldToScreenPoint(view.mCamera, view.transform.position);

        view.hitPos = localPos;

        // If its right half passes the screen width, x becomes half the screen width minus half
        // the popup width. The left check runs afterwards and overrides this if both apply.
        if (screenPos.x + rt.rect.size.x / 2 > Screen.width) {
            view.transform.localPosition = new Vector3(Screen.width/2 - (rt.rect.size.x / 2), view.transform.localPosition.y,0);
        }

        // This tests the popup's position itself, not its left edge.
        if (screenPos.x < 0)
        {
            view.transform.localPosition =new Vector3(-(Screen.width/2) + rt.rect.size.x/2, view.transform.localPosition.y , 0);
        }
        view.SetItemInfo(tType, addVal);
        view.PlayAniInUI();
    }
}
