// Stand-in for Unity's Instantiate: a deep copy of a GameObject tree and its components' serialized fields, with references inside the tree remapped to the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Assembly Stubs = typeof(Object).Assembly;

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The thing you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object o = original.ShallowCopy();
                o.name = original.name + "(Clone)";
                return o;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyTree(src, map, pairs);
            foreach (KeyValuePair<Component, Component> p in pairs)
            {
                CopyFields(p.Key, p.Value, map);
                p.Value.CopyFrom(p.Key);
            }
            copy.name = src.name + "(Clone)";
            Transform t = copy.transform;
            t.localPosition = position ?? src.transform.position;
            t.localRotation = rotation ?? src.transform.rotation;
            copy.template = false;
            Engine.roots.Add(copy);
            Engine.ActiveChanged(copy, false);
            return original is Component ? (Object)map[original] : copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject g = new GameObject(src.name, true) { layer = src.layer, tag = src.tag, activeSelfFlag = src.activeSelfFlag };
            Transform st = src.transform, t = g.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            map[src] = g;
            map[st] = t;
            foreach (Transform child in st.children)
            {
                GameObject c = CopyTree(child.go, map, pairs);
                c.template = false;
                c.transform.parentT = t;
                t.children.Add(c.transform);
            }
            foreach (Component sc in src.components)
            {
                if (sc is Transform || sc.destroyed) continue;
                Component nc;
                try { nc = (Component)Activator.CreateInstance(sc.GetType(), true); }
                catch (Exception e) { Debug.LogException(e); continue; }
                g.Attach(nc);
                map[sc] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(sc, nc));
            }
            return g;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t.Assembly == Stubs)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly) f.SetValue(dst, f.GetValue(src));
                }
                else
                    foreach (FieldInfo f in DeclaredSerializedFields(t)) f.SetValue(dst, CloneValue(f.GetValue(src), map, 0));
            }
        }

        static object CloneValue(object v, Dictionary<object, object> map, int depth)
        {
            switch (v)
            {
                // A null field stays null in the copy, whereas Unity's serializer gives a field of
                // a [Serializable] class a new default instance.
                case null: return null;
                case Object o: return map.TryGetValue(o, out object m) ? m : o;
                case string _: return v;
                case ValueType _: return v;
                case System.Array a:
                    System.Array na = System.Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map, depth), i);
                    return na;
                case IList l:
                    IList nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object x in l) nl.Add(CloneValue(x, map, depth));
                    return nl;
            }
            if (depth >= 7) return null;   // Unity's serialization depth limit
            // The copy keeps the value's runtime type, whereas Unity's serializer rebuilds a plain
            // [Serializable] class field as its declared type and drops a derived type's extra
            // fields.
            object n = New(v.GetType());
            for (Type t = v.GetType(); IsGameType(t); t = t.BaseType)
                foreach (FieldInfo f in DeclaredSerializedFields(t)) f.SetValue(n, CloneValue(f.GetValue(v), map, depth + 1));
            return n;
        }

        internal static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        static bool IsGameType(Type t) => t != null && t.Assembly != Stubs && !Engine.IsFramework(t.Assembly.GetName().Name);

        // Unity's rule for what it serializes (and so what Instantiate copies and a view file may set).
        internal static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t == typeof(string) || t.IsEnum || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && !IsList(t.GetElementType()) && Serializable(t.GetElementType());
            if (IsList(t)) { Type e = t.GetGenericArguments()[0]; return !e.IsArray && !IsList(e) && Serializable(e); }
            if (t.Assembly == Stubs) return t.IsValueType && t.Namespace == "UnityEngine";
            return IsGameType(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.IsClass && !t.IsAbstract && !t.IsGenericType;
        }
        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        internal static IEnumerable<FieldInfo> DeclaredSerializedFields(Type t)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && Serializable(f.FieldType))
                    yield return f;
        }
    }
}
