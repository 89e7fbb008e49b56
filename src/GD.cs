using UnityEngine;
using quarolio;

// Game data helpers of the target code: the camera angle the level is seen from (is1..is4 turn
// the targets to match it), node properties, colliders and the current mark.
public static class GD
{
    public static bool is1;
    public static bool is2;
    public static bool is3;
    public static bool is4;

    // One property of an effect by index (0 is the ground plane height); a missing effect is made.
    public static float getTargetProp(ref TransEffect trans, int prop)
    {
        if (trans == null)
            trans = new TransEffect(null);
        float value;
        return prop == DataDefine.TRANSEFFECT_TYPE_PLANE && trans.props.TryGetValue(DataDefine.TRANSEFFECT_TYPE_HEIGHT, out value) ? value : 0f;
    }

    public static void SetCollider(GameObject go, bool enable)
    {
        foreach (Collider collider in go.GetComponentsInChildren<Collider>(true))
            collider.enabled = enable;
    }

    public static void forceStop(TargetNode node)
    {
        if (node != null && node.trigger != null && node.trigger.animationBehavior != null)
            node.trigger.animationBehavior.forceStop(node);
    }

    // The mark (target group) of the level being played.
    public static string getCurrMarktable()
    {
        return State.level.ToString();
    }
}
