// Stand-in for what the Unity editor and its serializer do with a component's serialized fields:
// Fill gives a new component the references a scene or prefab would have given it (see
// DESIGN.md), and Cloner makes the deep copy that Object.Instantiate returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class SerializedFields
    {
        /// <summary>While true, components added to placeholders are not filled (the host fills a
        /// scene once all of its root objects exist).</summary>
        public static bool Deferred;

        /// <summary>How many elements a serialized list or array of (component type, field name)
        /// holds in the scene or prefab; set by the host, 0 when it is not named.</summary>
        public static Func<Type, string, int> ListCount = (t, f) => 0;

        /// <summary>The field of the same component whose object holds the field's object in the scene
        /// or prefab (component type, field name); set by the host, null: the component's own object.</summary>
        public static Func<Type, string, string> Under = (t, f) => null;

        static readonly Dictionary<Type, ScriptableObject> assets = new Dictionary<Type, ScriptableObject>();

        /// <summary>The one asset of a ScriptableObject type, as every field that names it shares it.</summary>
        public static ScriptableObject Asset(Type type)
        {
            if (!assets.TryGetValue(type, out var a) || a == null) assets[type] = a = ScriptableObject.LoadAsset(type);
            return a;
        }

        public static void ForgetAssets() => assets.Clear();

        /// <summary>
        /// Unity also skips fields whose type it cannot serialize, such as a Dictionary, an
        /// interface or a class without [Serializable]; this test reads only the field's modifiers
        /// and attributes, so Fill, FillArt and Cloner visit those fields too.
        /// </summary>
        public static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        public static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
        }

        public static void Fill(Component c)
        {
            foreach (var f in Fields(c.GetType()))
            {
                var value = f.GetValue(c);
                var ft = f.FieldType;
                if (typeof(Object).IsAssignableFrom(ft))
                {
                    if (value is Object o && o) continue;
                    var made = Make(ft, f.Name, c, Holder(c, f.Name));
                    if (made != null) f.SetValue(c, made);
                }
                else if (ft.IsArray && ft.GetArrayRank() == 1)
                {
                    var et = ft.GetElementType();
                    int n = Math.Max(ListCount(c.GetType(), f.Name), ((Array)value)?.Length ?? 0);
                    var arr = Array.CreateInstance(et, n);
                    if (value != null) Array.Copy((Array)value, arr, ((Array)value).Length);
                    for (int i = 0; i < n; i++)
                        if (arr.GetValue(i) == null || (arr.GetValue(i) is Object eo && !eo)) arr.SetValue(Element(et, f.Name + i, c, Holder(c, f.Name)), i);
                    f.SetValue(c, arr);
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)(value ?? Activator.CreateInstance(ft));
                    var et = ft.GetGenericArguments()[0];
                    int n = ListCount(c.GetType(), f.Name);
                    for (int i = list.Count; i < n; i++) list.Add(Element(et, f.Name + i, c, Holder(c, f.Name)));
                    f.SetValue(c, list);
                }
                else if (ft == typeof(string))
                {
                    if (value == null) f.SetValue(c, "");
                }
                else if (value == null && ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(ft));
            }
        }

        /// <summary>Gives the art fields (sprites, textures, sounds) of loaded data blank placeholders.</summary>
        public static void FillArt(object data, int depth = 0)
        {
            if (data == null || depth > 8) return;
            if (data is System.Collections.IList list)
            {
                foreach (var e in list) FillArt(e, depth + 1);
                return;
            }
            var type = data.GetType();
            if (type.IsPrimitive || type.IsEnum || data is string || (data is Object && !(data is ScriptableObject))) return;
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!IsSerialized(f)) continue;
                var ft = f.FieldType;
                var v = f.GetValue(data);
                if (typeof(Object).IsAssignableFrom(ft) && !typeof(GameObject).IsAssignableFrom(ft) && !typeof(Component).IsAssignableFrom(ft) && !typeof(ScriptableObject).IsAssignableFrom(ft))
                {
                    if (v == null && ft != typeof(Object))
                    {
                        var art = (Object)Activator.CreateInstance(ft.IsAbstract ? typeof(Texture2D) : ft, true);
                        art.name = f.Name;
                        f.SetValue(data, art);
                    }
                }
                else if (v != null && !ft.IsPrimitive && !ft.IsEnum && ft != typeof(string) && (v is System.Collections.IList || ft.IsDefined(typeof(SerializableAttribute), false)))
                    FillArt(v, depth + 1);
            }
        }

        static object Element(Type et, string name, Component owner, Transform holder)
        {
            if (typeof(Object).IsAssignableFrom(et)) return Make(et, name, owner, holder);
            if (et == typeof(string)) return "";
            return et.IsValueType || et.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(et) : null;
        }

        /// <summary>Where the field's object goes: under the object of the field Under names (made first), else the component's.</summary>
        static Transform Holder(Component c, string field)
        {
            var under = Under(c.GetType(), field);
            var f = under == null ? null : Fields(c.GetType()).First(x => x.Name == under);
            if (f == null) return c.transform;
            if (!(f.GetValue(c) is Object o && o)) f.SetValue(c, o = Make(f.FieldType, under, c, Holder(c, under)));
            return o is GameObject g ? g.transform : ((Component)o).transform;
        }

        static Object Make(Type type, string name, Component owner, Transform holder = null)
        {
            if (type == typeof(GameObject)) return Child(name, owner, holder);
            if (type == typeof(Transform)) return Child(name, owner, holder).transform;
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return type.IsAbstract ? null : Asset(type);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || type.IsInterface) return null;
                var top = Engine.Roots.Select(r => r.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType)).FirstOrDefault(x => x != null);
                if (top != null) return top;
                for (var t = owner.transform; t != null; t = t.parent)
                {
                    var held = t.gameObject.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
                    if (held != null) return held;
                }
                if (Depth(owner.transform) > 8) return null;
                return Child(name, owner, holder).AddComponent(type);
            }
            if (type.IsAbstract) type = type == typeof(Texture) ? typeof(Texture2D) : null;
            if (type == null || type == typeof(Object)) return null;
            var art = (Object)Activator.CreateInstance(type, true);
            art.name = name;
            return art;
        }

        static int Depth(Transform t)
        {
            int d = 0;
            for (; t != null; t = t.parent) d++;
            return d;
        }

        static GameObject Child(string name, Component owner, Transform holder = null)
        {
            var go = new GameObject(name, true) { isPlaceholder = true };
            go.transform.SetParent(holder ?? owner.transform, false);
            go.isAsset = false;
            return go;
        }
    }

    static class Cloner
    {
        public static Object Clone(Object original, Transform parent)
        {
            switch (original)
            {
                case GameObject go:
                    return CloneTree(go, parent);
                case Component c:
                {
                    CloneTree(c.gameObject, parent, c);
                    return lastMatch;
                }
                case ScriptableObject so:
                {
                    var copy = ScriptableObject.CreateInstance(so.GetType());
                    JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(so), copy);
                    copy.name = so.name + "(Clone)";
                    return copy;
                }
                default:
                    // Other engine objects are copied member by member: the copy keeps the
                    // original's name, instance id and hash code and shares whatever the original
                    // refers to, whereas Unity gives a clone a new id and a name ending in
                    // (Clone).
                    return original.ShallowCopy();
            }
        }

        static Component lastMatch;

        static GameObject CloneTree(GameObject original, Transform parent, Component wanted = null)
        {
            var map = new Dictionary<object, object>();
            var clone = CopyNode(original, map);
            clone.name = original.name + "(Clone)";
            if (parent != null) clone.transform.SetParent(parent, false);
            foreach (var pair in map.ToList())
                if (pair.Key is Component oc && !(oc is Transform))
                    foreach (var f in SerializedFields.Fields(oc.GetType()))
                        f.SetValue(pair.Value, Copy(f.GetValue(oc), map));
            lastMatch = wanted == null ? null : (Component)map[wanted];
            Engine.version++;
            if (original.activeSelf) clone.SetActive(true);
            return clone;
        }

        static GameObject CopyNode(GameObject original, Dictionary<object, object> map)
        {
            var go = new GameObject(original.name) { isPlaceholder = original.isPlaceholder };
            go.activeSelfFlag = false;
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            go.transform.localScale = original.transform.localScale;
            foreach (var c in original.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.Attach(go);
                go.components.Add(nc);
                if (c is Behaviour b) ((Behaviour)nc).enabledSilently(b.enabled);
                map[c] = nc;
            }
            foreach (var child in original.transform.children.ToArray())
            {
                var cc = CopyNode(child.gameObject, map);
                cc.activeSelfFlag = child.gameObject.activeSelf;
                Engine.RemoveRoot(cc);
                go.transform.children.Add(cc.transform);
                cc.transform.parentDirect(go.transform);
            }
            return go;
        }

        static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = value.GetType();
            // A struct comes back unchanged, so engine-object references inside it still point at
            // the original hierarchy; Unity's clone remaps them as it does top-level fields.
            if (t.IsPrimitive || t.IsEnum || value is string || t.IsValueType) return value;
            if (value is Array arr)
            {
                var na = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) na.SetValue(Copy(arr.GetValue(i), map), i);
                return na;
            }
            if (value is IList list && t.IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in list) nl.Add(Copy(e, map));
                return nl;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = Activator.CreateInstance(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (SerializedFields.IsSerialized(f)) f.SetValue(copy, Copy(f.GetValue(value), map));
                return copy;
            }
            // Anything else, such as a Dictionary or a class without [Serializable], is the same
            // instance in original and clone; Unity does not serialize such fields, so its clone
            // would not share the original's instance.
            return value;
        }
    }
}
