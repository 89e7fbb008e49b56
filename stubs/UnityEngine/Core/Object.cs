// Stand-in for UnityEngine's Object (engine not available): names, destruction (a destroyed object equals null), Instantiate and FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";

        public virtual string name { get => _name; set => _name = value; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => o is Object b ? this == b : o is null && !this;

        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj, float t = 0f) => EngineLoop.QueueDestroy(obj, t);

        public static void DestroyImmediate(Object obj) => EngineLoop.DestroyNow(obj);

        /// <summary>
        /// Any GameObject or component marks its root as kept, while Unity only accepts root
        /// objects, or components on them, and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null)
                go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>
        /// Live lists only components, so asking for GameObject or any other non-component type
        /// gives an empty array, unlike Unity.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object => EngineLoop.Live().OfType<T>().ToArray();

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object => Copy(original, parent, null, default);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Copy(original, null, position, rotation);

        static T Copy<T>(T original, Transform parent, Vector3? position, Quaternion rotation) where T : Object
        {
            if (!original)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // An object outside a GameObject is copied shallowly, so its arrays, lists and
                // other reference-type fields are shared with the original, while Unity clones its
                // serialized data.
                var plain = (T)original.MemberwiseClone();
                plain.name = original.name + "(Clone)";
                return plain;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, pair.Value, c.GetType(), map);
            copy.name = src.name + "(Clone)";
            Transform t = copy.transform;
            if (parent != null)
                t.SetParent(parent, false);
            else
            {
                t.localPosition = position ?? src.transform.position;
                t.localRotation = position.HasValue ? rotation : src.transform.rotation;
            }
            EngineLoop.AddToScene(copy);
            EngineLoop.RefreshTree(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, false, src.transform is RectTransform);
            go.activeSelf = src.activeSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            go.transform.CopyPose(src.transform);
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
                if (!(c is Transform))
                {
                    Component n = go.Attach(c.GetType());
                    if (c is Behaviour b)
                        ((Behaviour)n).isEnabled = b.isEnabled;
                    map[c] = n;
                }
            foreach (Transform child in src.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void CopyFields(object from, object to, Type t, Dictionary<object, object> map)
        {
            // Every instance field is copied here, private and non-serialized ones included, while
            // Unity's Instantiate carries over only serialized fields.
            for (; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, CloneValue(f.GetValue(from), f.GetValue(to), map));
        }

        static object CloneValue(object v, object fresh, Dictionary<object, object> map)
        {
            if (v == null || v is string || v is Delegate || v.GetType().IsValueType)
                return v;
            if (map.TryGetValue(v, out object seen))
                return seen;
            if (v is Object)
                return v;
            Type t = v.GetType();
            if (v is Array a && a.Rank == 1)
            {
                var arr = (Array)a.Clone();
                map[v] = arr;
                for (int i = 0; i < arr.Length; i++)
                    arr.SetValue(CloneValue(a.GetValue(i), null, map), i);
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                map[v] = list;
                foreach (object e in (IList)v)
                    list.Add(CloneValue(e, null, map));
                return list;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))
            {
                object o = RuntimeHelpers.GetUninitializedObject(t);
                map[v] = o;
                CopyFields(v, o, t, map);
                return o;
            }
            return fresh ?? v;
        }
    }
}
