using System.Collections.Generic;
using System.Linq;

// A behaviour a target row switches on by name (its "effects" argument), with the setting of its
// profile: the rounds it plays in.
public class TargetEffectBehavior
{
    public TargetBehaviorSettings.Setting setting;
}

// A behaviour that attaches to the node it is applied on.
public class EventBehavior : TargetEffectBehavior
{
    public TargetNode node;
    public Target target;

    public virtual void Apply(TargetNode node, Target target)
    {
        this.node = node;
        this.target = target;
    }
}

// Lights the target with a point light (in the classic game).
public class EventApplyPointLight : TargetEffectBehavior
{
}

// Counts a shot that passes close by the target as a miss.
public class EventMissCollider : TargetEffectBehavior
{
}

// The settings of the behaviours by type and profile, read from the element database as
// "<Type>.<profile>.rounds=0,2".
public class TargetBehaviorSettings
{
    public static readonly TargetBehaviorSettings instance = new TargetBehaviorSettings();

    public class Setting
    {
        public int[] rounds;
    }

    // Null when the profile sets nothing for this behaviour.
    public Setting loadSetting(TargetEffectBehavior behavior, string profile)
    {
        string rounds = GM.db1.GetParam001CfgNode(behavior.GetType().Name + "." + profile + ".rounds");
        if (rounds == null)
            return null;
        List_String_Factory ids = List_String_Factory.Parse(rounds);
        return new Setting { rounds = ids != null ? ids.items.ToArray() : new int[0] };
    }
}
