// Stand-in for the Unity engine (a host that is not rebuilt here): UnityEngine.Object, the base of
// scene objects and assets. Copies (Instantiate), deferred Destroy and "destroyed equals null".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName;

        public string name
        {
            get { Component c = this as Component; return c != null ? c.go.name : objName; }
            set { Component c = this as Component; if (c != null) c.go.name = value; else objName = value; }
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// A destroyed object never equals null here, unlike Unity, whose Equals treats a destroyed
        /// object as null as == does.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original)
        {
            GameObject src = original as GameObject ?? ((Component)original).go;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, null, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map) if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            GameObject.SyncTree(copy);
            return (Object)map[original];
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original);
            Transform t = (o as GameObject ?? ((Component)o).go).tr;
            t.position = position;
            t.rotation = rotation;
            return o;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        // Clones the objects and components of a hierarchy; fields are copied afterwards so that
        // references into the hierarchy can be pointed at the copies.
        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(src.name, false);
            map[src] = copy;
            copy.tag = src.tag;
            copy.selfActive = src.selfActive;
            foreach (Component c in src.comps)
            {
                Component n;
                if (c is Transform)
                {
                    Transform t = (Transform)c, nt = new Transform();
                    nt.localPosition = t.localPosition; nt.localRotation = t.localRotation; nt.localScale = t.localScale;
                    nt.parentT = parent;
                    if (parent != null) parent.children.Add(nt);
                    n = nt;
                }
                else n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour) ((Behaviour)n).en = ((Behaviour)c).en;
                n.go = copy;
                copy.comps.Add(n);
                if (n is Transform) copy.tr = (Transform)n;
                map[c] = n;
            }
            foreach (Transform child in src.tr.children.ToArray()) CopyTree(child.go, copy.tr, map);
            return copy;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        // As the engine's copy: public state and references are copied (references to objects of the
        // copied hierarchy point at their copies, arrays and lists are copied); private objects other
        // than engine objects keep what the new instance's own initializers made.
        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Transform) return;
            List<FieldInfo> fields;
            if (!fieldCache.TryGetValue(src.GetType(), out fields))
            {
                fields = new List<FieldInfo>();
                for (Type t = src.GetType(); t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly) fields.Add(f);
                fieldCache[src.GetType()] = fields;
            }
            foreach (FieldInfo f in fields)
            {
                object v = f.GetValue(src);
                if (v is Object) v = Remap(v, map);
                else if (v is Array)
                {
                    Array a = (Array)((Array)v).Clone();
                    for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object) a.SetValue(Remap(a.GetValue(i), map), i);
                    v = a;
                }
                else if (v is IList && v.GetType().IsGenericType)
                {
                    IList l = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in (IList)v) l.Add(Remap(e, map));
                    v = l;
                }
                else if (!f.IsPublic && v != null && !(v is string) && !f.FieldType.IsValueType) continue;
                f.SetValue(dst, v);
            }
        }

        static object Remap(object o, Dictionary<object, object> map)
        {
            object n;
            return o != null && map.TryGetValue(o, out n) ? n : o;
        }

        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !UnityHost.toDestroy.Contains(obj)) UnityHost.toDestroy.Add(obj);
        }

        public static void Destroy(Object obj, float t) { UnityHost.delayed.Add((obj, UnityHost.clock + t)); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).go;
            go.Root.keep = true;
        }
    }
}
