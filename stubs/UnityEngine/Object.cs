// Stand-in for UnityEngine.Object, ScriptableObject and the engine's attributes: the base of every
// engine object, with Unity's "destroyed equals null" comparison, Instantiate (a deep copy of a
// GameObject, its children and their serialized component fields), Destroy and the scene queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int instanceId = ++nextId;
        string objectName;
        internal bool destroyed;

        /// <summary>
        /// A never-named object reports its type name, so a ScriptableObject from CreateInstance is
        /// called after its type; in Unity such an object's name starts empty.
        /// </summary>
        public virtual string name { get => objectName ?? GetType().Name; set => objectName = value; }

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        /// <summary>
        /// Uses the short type name, as in "Cube (GameObject)"; Unity prints the full one, "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static implicit operator bool(Object o) => !IsNull(o);

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => instanceId;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent);

        /// <summary>
        /// worldPositionStays is ignored: the clone always keeps its local position, rotation and
        /// scale under the parent, as Unity does only when the argument is false.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Cloner.Clone(original, parent);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var clone = (T)Cloner.Clone(original, null);
            // The rotation argument is dropped, so the clone keeps the original's rotation; Unity
            // gives it the rotation passed.
            if (clone is GameObject go) go.transform.position = position;
            else if (clone is Component c) c.transform.position = position;
            return clone;
        }

        public static Object Instantiate(Object original) => Cloner.Clone(original, null);

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>(false).FirstOrDefault();

        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => FindObjectsOfType<T>(includeInactive).FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var found = new List<T>();
            foreach (var go in Engine.SceneObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (go is T g) found.Add(g);
                foreach (var c in go.components)
                    if (c is T t && (includeInactive || !(c is Behaviour b) || b.enabled)) found.Add(t);
            }
            return found.ToArray();
        }
    }

    /// <summary>A data asset; the configs of the game are read from data/ScriptableObjects/&lt;type&gt;.json.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);

        /// <summary>The asset of this type as the project holds it: its JSON file, or a blank instance.</summary>
        public static ScriptableObject LoadAsset(Type type)
        {
            var path = System.IO.Path.Combine(Application.streamingAssetsPath, "ScriptableObjects", type.Name + ".json");
            var asset = CreateInstance(type);
            asset.name = type.Name;
            if (System.IO.File.Exists(path)) JsonUtility.FromJsonOverwrite(System.IO.File.ReadAllText(path), asset);
            SerializedFields.FillArt(asset);
            return asset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName; public string menuName; public int order; }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
