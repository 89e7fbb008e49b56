using System.Collections.Generic;

// The props the player holds in battle (mines...), counted by kind.
public class Prop : Singleton<Prop>
{
    public readonly Dictionary<int, int> counts = new Dictionary<int, int>();

    public void Create(int count, int kind)
    {
        int held;
        counts.TryGetValue(kind, out held);
        counts[kind] = held + count;
    }
}
