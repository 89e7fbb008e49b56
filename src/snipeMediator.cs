using UnityEngine;

// What the sniping view does to targets: shows a helper target, switches a node's animation.
public static class snipeMediator
{
    public static void showCoadjutress(TargetObject to)
    {
        to.DelayShow();
    }

    public static void change(TargetNode node, int animCtrlId)
    {
        Animator animator = node.GetComponent<Animator>();
        if (animator != null)
            animator.SetInteger("animCtrl", animCtrlId);
    }
}
