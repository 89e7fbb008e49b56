using System.Collections.Generic;
using UnityEngine;
using quarolio;

// The motion a target row gives its node (turning, swaying, scaling, firing...): named values
// read from the row and merged with the parent's, and the animator that plays them.
public class TransEffect
{
    public readonly Dictionary<string, float> props = new Dictionary<string, float>();
    // How each value joins the parent's (for example "HingeComposite_float").
    public readonly Dictionary<string, string> composites = new Dictionary<string, string>();
    public Target target;
    public Animator animator;
    public bool IsAttack;
    public AttackDetail attackDetail_Ai = new AttackDetail();

    public TransEffect(Target target)
    {
        setEffect(target);
    }

    public void setEffect(Target te)
    {
        target = te;
        IsAttack = te != null && te.define != null && te.define.getPropValue(DataDefine.TRANSEFFECT_TYPE_FIRE_RATE) > 0f;
    }

    // Reads one value from the row; false when the row does not set it.
    public bool Init_Target_float(string key, string composite)
    {
        string arg = target != null && target.define != null ? target.define.getArg(key) : null;
        float value;
        if (arg == null || !float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            return false;
        props[key] = value;
        composites[key] = composite;
        return true;
    }

    // Hands the attack state to the animator, which then re-checks it every frame.
    public void ChangeState_EveryFrame()
    {
        if (animator != null)
            animator.SetBool("attack", IsAttack);
    }

    public class AttackDetail
    {
        public int gamePoseCount;
    }
}
