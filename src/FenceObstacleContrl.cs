using UnityEngine;

public class FenceObstacleContrl : MonoBehaviour
{
    public Animation mAnimation;
    private TargetManager mTargetMgr;

    public FenceObstacleContrl()
    {
    }

    // The fence builder the target manager keeps for the obstacles around its targets.
    public FenceObstacleContrl(TargetManager targetMgr)
    {
        mTargetMgr = targetMgr;
    }

    // One fence piece for each target of the given groups, on the given layer.
    public gem2fix_barrier[] Prepare(int[] groups, int layer)
    {
        var pieces = new System.Collections.Generic.List<gem2fix_barrier>();
        foreach (int group in groups)
        {
            var ids = List_String_Factory.Parse(target.getGroupTargets(group));
            if (ids != null)
                foreach (int id in ids.items)
                    pieces.Add(new gem2fix_barrier { targetId = id, layer = layer });
        }
        return pieces.ToArray();
    }

    // Stands a box collider of the given height for each piece around parent, side by side.
    public void MakeFenceOutline(gem2fix_barrier[] pieces, Transform parent, int layer, float height)
    {
        for (int i = 0; i < pieces.Length; i++)
        {
            var piece = new GameObject("fence_" + pieces[i].targetId);
            piece.layer = layer;
            piece.transform.SetParent(parent, false);
            piece.transform.localPosition = new Vector3(i - (pieces.Length - 1) * 0.5f, height * 0.5f, 0f);
            piece.AddComponent<BoxCollider>().size = new Vector3(1f, height, 0.1f);
        }
    }

    /// <summary>
    /// Plays the hit and death clips; both do nothing without an Animation.
    /// </summary>
    public void OnAttacked()
    {
        if (mAnimation != null)
        {
            mAnimation.Play("Armors0_01_Hit");
        }
    }

    public void OnDie()
    {
        if (mAnimation != null)
        {
            mAnimation.Play("Armors0_01_Die");
        }
    }
}
