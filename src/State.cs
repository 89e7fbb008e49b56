// The play state: the level being played, whether the build tips are up, and how a node's
// transform effect is brought back to or merged into a plain state.
public static class State
{
    public static int level = 1;
    public static bool isBuilded;

    public static void nextLevel()
    {
        level++;
    }

    public static void previousLevel()
    {
        if (level > 1)
            level--;
    }

    // Gives a fresh effect the values it must not leave at 0 (its scale).
    public static void Combine(TransEffect effect)
    {
        if (!effect.props.ContainsKey(quarolio.DataDefine.TRANSEFFECT_TYPE_SCALE))
            effect.props[quarolio.DataDefine.TRANSEFFECT_TYPE_SCALE] = 1f;
    }

    // Takes from the parent's effect every value the child does not set itself.
    public static void Combine(TransEffect effect, TransEffect parent)
    {
        if (parent == null)
            return;
        foreach (var pair in parent.props)
            if (!effect.props.ContainsKey(pair.Key))
                effect.props[pair.Key] = pair.Value;
    }

    // Back to the plain (neat) state.
    public static void Update(TransStateCtl ctl)
    {
        if (ctl != null)
            ctl.state = 0;
    }
}
