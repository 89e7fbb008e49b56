using System.Collections.Generic;
using UnityEngine;

// The objects of the scenes: the main ones by name, and the sets of objects a scene swaps in.
public class SceneData
{
    public static readonly SceneData instance = new SceneData();

    public readonly Mains _mains = new Mains();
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

    // The scene's main objects, found by name.
    public class Mains
    {
        public GameObject this[string name]
        {
            get { return GameObject.Find(name); }
        }
    }

    public class SceneObjs
    {
        public readonly List<GameObject> children = new List<GameObject> { null };
    }
}
