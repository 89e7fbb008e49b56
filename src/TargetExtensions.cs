using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using quarolio;

// What the target code reads from a target row beyond its columns (the row's arguments in cNode,
// its child lists in Child), and the transform helpers that load and find target nodes.
public static class TargetExtensions
{
    extension(TargetDataDefine row)
    {
        // One list of child target ids per ';'-separated part of Child.
        public string[] StrTargets
        {
            get { return string.IsNullOrEmpty(row.Child) ? new string[0] : row.Child.Split(';'); }
        }

        // 0 for the background, ground and tools, which are never auto-loaded.
        public int backGround
        {
            get { return (int)row.getPropValue("backGround", 1f); }
        }

        public int bLoad
        {
            get { return (int)row.getPropValue("bLoad", 1f); }
        }

        public int bShow
        {
            get { return (int)row.getPropValue("bShow", 0f); }
        }

        // The scene node the row hangs its target under (null for the level's target root).
        public Transform transTarget
        {
            get
            {
                string name = row.getArg("parent");
                GameObject go = name != null ? GameObject.Find(name) : null;
                return go != null ? go.transform : null;
            }
        }

        // The row's arguments are "key=value" pairs separated by ';' in cNode; null when absent.
        public string getArg(string key)
        {
            if (string.IsNullOrEmpty(row.cNode))
                return null;
            foreach (string pair in row.cNode.Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && pair.Substring(0, eq).Trim() == key)
                    return pair.Substring(eq + 1).Trim();
            }
            return null;
        }

        public float getPropValue(string key)
        {
            if (key == DataDefine.TARGETNODE_TYPE_ID)
                return row.ID;
            if (key == DataDefine.TRANSEFFECT_TYPE_SCALE)
                return row.Scale;
            return row.getPropValue(key, key == DataDefine.TRANSEFFECT_TYPE_TRIGGERPROB ? 1f : 0f);
        }

        public float getPropValue(string key, float def)
        {
            float value;
            string arg = row.getArg(key);
            return arg != null && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : def;
        }

        // The behaviour types named in the "effects" argument (comma separated).
        public IEnumerator<Type> GetEffectEnumerator()
        {
            string effects = row.getArg("effects");
            if (effects == null)
                yield break;
            foreach (string name in effects.Split(','))
            {
                Type type = Type.GetType(name.Trim());
                if (type != null)
                    yield return type;
            }
        }

        public int getGroupTargetListCount()
        {
            return row.StrTargets.Length;
        }

        public int getGroupTargetCount(int i)
        {
            List_String_Factory ids = List_String_Factory.Parse(row.StrTargets[i]);
            return ids != null ? ids.items.Count : 0;
        }

        public TransEffect getTransEffect()
        {
            return new TransEffect(new Target(row));
        }
    }

    // Loads the target of a row under this transform: its prefab (hidden until the round shows
    // it), placed as the row says, with its node, its target and its flag.
    public static Transform LoadChildTarget(this Transform parent, TargetDataDefine row, int round)
    {
        GameObject prefab = Resources.Load<GameObject>(row.ResourceName);
        GameObject go = prefab != null ? UnityEngine.Object.Instantiate(prefab) : new GameObject();
        go.name = "target_" + row.ID;
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        if (row.TargetPos != null && row.TargetPos.Count >= 3)
            go.transform.localPosition = new Vector3(row.TargetPos[0], row.TargetPos[1], row.TargetPos[2]);
        if (row.TargetRot != null && row.TargetRot.Count >= 3)
            go.transform.localEulerAngles = new Vector3(row.TargetRot[0], row.TargetRot[1], row.TargetRot[2]);
        if (row.Scale > 0f)
            go.transform.localScale = Vector3.one * row.Scale;
        TargetNode node = go.GetOrAddComponent<TargetNode>();
        node.Init(row);
        TargetObject to = go.GetOrAddComponent<TargetObject>();
        to.NodeSelf = node;
        to.Round = round;
        to.life = row.Life;
        to.flag = go.GetOrAddComponent<TargetFlag>();
        to.flag.curTarget = to;
        to.flag.rootSelf = go;
        return go.transform;
    }

    // The first transform named name anywhere under this one.
    public static Transform FindDeep(this Transform parent, string name)
    {
        foreach (Transform child in parent.GetComponentsInChildren<Transform>(true))
            if (child != parent && child.name == name)
                return child;
        return null;
    }

    // The first object named name anywhere under root (null when there is none).
    public static GameObject Search(this GameObject root, string name)
    {
        Transform found = root != null ? root.transform.FindDeep(name) : null;
        return found != null ? found.gameObject : null;
    }

    public static void DestroyChildByName(this Transform parent, string name)
    {
        Transform child = parent.FindDeep(name);
        if (child != null)
            UnityEngine.Object.Destroy(child.gameObject);
    }

    // "#rrggbb" or "#rrggbbaa" to a colour.
    public static Color ToColor_RGBA(this string hex)
    {
        hex = hex.TrimStart('#');
        Func<int, float> part = i => int.Parse(hex.Substring(i, 2), NumberStyles.HexNumber) / 255f;
        return new Color(part(0), part(2), part(4), hex.Length >= 8 ? part(6) : 1f);
    }

    // The obstacle refresh points of the field (all of them serve every mark).
    public static List<InitFlushSp> getLevelObstacles(this IBaseField field, string markable)
    {
        Component fieldComponent = field as Component;
        return fieldComponent != null ? new List<InitFlushSp>(fieldComponent.GetComponentsInChildren<InitFlushSp>()) : new List<InitFlushSp>();
    }

    // Null, or a destroyed engine object.
    public static bool isNull(this object obj)
    {
        return obj == null || obj is UnityEngine.Object unityObject && !unityObject;
    }

    public static bool IsNullOrEmpty<T>(this T[] array)
    {
        return array == null || array.Length == 0;
    }

    public static void SetLocalScale(this Transform transform, Vector3 scale)
    {
        transform.localScale = scale;
    }
}
