// Stand-in for UnityEngine.GameObject: a node of the scene with a Transform, an active flag and
// components. Activation sends Awake/OnEnable/OnDisable as Unity does. A placeholder object (a
// prefab or scene object whose content the project lacks) gains a component the first time code
// asks it for one, as if the prefab had carried it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;
        /// <summary>A prefab asset: never part of the scene, its components get no messages.</summary>
        internal bool isAsset;
        /// <summary>Stands for content the project lacks: GetComponent adds what it is asked for.</summary>
        public bool isPlaceholder;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asAsset)
        {
            this.name = name;
            isAsset = asAsset;
            var t = new Transform();
            t.Attach(this);
            components.Add(t);
            if (!asAsset) Engine.AddRoot(this);
        }

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public bool activeSelf => activeSelfFlag;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset || !activeSelfFlag) return false;
                var p = transform.parent;
                return p == null ? true : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed) return;
            Engine.ChangeHierarchy(this, () => activeSelfFlag = value);
        }

        public static GameObject Find(string name) => Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            // The required components are added once this one is on the object, so their Awake and
            // fields find it beside them, as on a prefab that carries them all.
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            Engine.version++;
            if (isPlaceholder && !SerializedFields.Deferred) SerializedFields.Fill(c);
            if (activeInHierarchy) Engine.Activate(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            if (isPlaceholder && !destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                return AddComponent(type);
            return null;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (var go in transform.SelfAndDescendants())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                list.AddRange(go.components.OfType<T>());
            }
            return list.ToArray();
        }

        /// <summary>Calls the method of that name on every component of this object that has one.</summary>
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (var c in components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                var m = Engine.FindMessage(c.GetType(), methodName, value == null ? 0 : 1);
                if (m == null) continue;
                Engine.Call(mb, m, value == null ? null : new[] { value });
            }
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
