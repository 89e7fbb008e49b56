using System.Collections.Generic;
using UnityEngine;

// The objects of the scenes: the main ones by name, and the sets of objects a scene swaps in.
public class SceneData
{
    public static readonly SceneData instance = new SceneData();

    public readonly Dictionary<string, GameObject> _mains = new Dictionary<string, GameObject>();
    public readonly SceneSet _the_set = new SceneSet();

    public class SceneSet
    {
        private readonly Dictionary<string, SceneObjs> sets = new Dictionary<string, SceneObjs>();

        public SceneObjs getObjs(string name)
        {
            SceneObjs objs;
            if (!sets.TryGetValue(name, out objs))
            {
                objs = new SceneObjs();
                sets[name] = objs;
            }
            return objs;
        }
    }

    public class SceneObjs
    {
        public readonly List<GameObject> children = new List<GameObject> { null };
    }
}
