// Stand-in for the Unity player loop: the scene's root objects, the messages Unity sends
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutine resumption,
// Invoke timers, deferred Destroy and scene loading. The host calls Tick once a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the scene as a list of root objects and drives each frame through Tick. Tick advances
    /// the clock, sends Start and Update to the behaviours that ActiveBehaviours gathers, fires due
    /// Invoke entries and resumes coroutines. It then sends LateUpdate, resumes end-of-frame
    /// coroutines, runs due destroys and finally a pending scene load. Hierarchy changes go through
    /// ChangeHierarchy, which compares each object's active state before and after the change to
    /// send OnDisable, or Awake and OnEnable. The enabledOnes set keeps OnEnable and OnDisable
    /// paired. The version counter invalidates the cached behaviour list, so any path that alters
    /// the hierarchy or components has to bump it.
    /// </summary>
    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly Dictionary<(Type, string, int), MethodInfo> messageCache = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly HashSet<MonoBehaviour> enabledOnes = new HashSet<MonoBehaviour>();
        internal static AsyncOperation pendingLoad;

        /// <summary>Builds the named scene: creates its root objects. Set by the host.</summary>
        public static Action<string> SceneBuilder;

        /// <summary>Called when Application.Quit is asked for. Set by the host.</summary>
        public static Action QuitRequested;

        public static string ActiveScene { get; private set; } = "";

        class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float at;
        }

        internal static void AddRoot(GameObject go)
        {
            version++;
            if (!roots.Contains(go)) roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            version++;
            roots.Remove(go);
        }

        public static IReadOnlyList<GameObject> Roots => roots.Where(r => !r.destroyed).ToList();

        /// <summary>Every live object of the scene, parents before children.</summary>
        public static IEnumerable<GameObject> SceneObjects()
        {
            foreach (var r in roots.ToArray())
            {
                if (r.destroyed) continue;
                foreach (var g in r.transform.SelfAndDescendants()) if (!g.destroyed) yield return g;
            }
        }

        /// <summary>Finds an object by its path of names from a scene root, e.g. "UIpanelStart/NewGame".</summary>
        public static GameObject FindPath(string path)
        {
            var parts = path.Split(new[] { '/' }, 2);
            foreach (var r in roots.ToArray())
            {
                if (r.destroyed || r.name != parts[0]) continue;
                if (parts.Length == 1) return r;
                var t = r.transform;
                foreach (var part in parts[1].Split('/'))
                {
                    // NAME#N is the N-th child (from 0) of that name, NAME the first.
                    int hash = part.LastIndexOf('#'), n = 0;
                    var name = hash > 0 && int.TryParse(part.Substring(hash + 1), out n) ? part.Substring(0, hash) : part;
                    t = t?.children.Where(c => c.gameObject.name == name).Skip(n).FirstOrDefault();
                }
                if (t != null) return t.gameObject;
            }
            return null;
        }

        // ---- messages ----

        internal static MethodInfo FindMessage(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (messageCache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount && !x.IsGenericMethodDefinition);
                if (m != null) break;
            }
            messageCache[key] = m;
            return m;
        }

        internal static object Call(MonoBehaviour target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        static object Send(MonoBehaviour target, string name)
        {
            var m = FindMessage(target.GetType(), name, 0);
            return m == null ? null : Call(target, m, null);
        }

        internal static void Activate(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy && enabledOnes.Add(mb))
                Send(mb, "OnEnable");
        }

        internal static void SendDisable(MonoBehaviour mb)
        {
            if (!enabledOnes.Remove(mb)) return;
            Send(mb, "OnDisable");
        }

        /// <summary>Applies a change to the hierarchy and sends the messages of the objects whose
        /// active-in-hierarchy state it changes.</summary>
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            var before = go.transform.SelfAndDescendants().ToDictionary(g => g, g => g.activeInHierarchy);
            change();
            version++;
            foreach (var g in before.Keys)
            {
                bool now = g.activeInHierarchy;
                if (before[g] && !now)
                {
                    foreach (var c in g.components.OfType<MonoBehaviour>().ToArray())
                    {
                        c.StopAllCoroutines();
                        SendDisable(c);
                    }
                }
            }
            foreach (var g in before.Keys)
            {
                if (!before[g] && g.activeInHierarchy)
                    foreach (var c in g.components.ToArray())
                        if (g.activeInHierarchy) Activate(c);
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay) => destroyQueue.Add((obj, Time.time + delay));

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            version++;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    ChangeHierarchy(go, () => go.activeSelfFlag = false);
                foreach (var g in go.transform.SelfAndDescendants().ToArray())
                {
                    foreach (var c in g.components.ToArray()) DestroyComponent(c);
                    g.destroyed = true;
                }
                var parent = go.transform.parent;
                if (parent != null) parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Component comp)
            {
                if (comp is Transform) { DestroyNow(comp.gameObject); return; }
                DestroyComponent(comp);
                comp.gameObject.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                SendDisable(mb);
                if (mb.awoken) Send(mb, "OnDestroy");
                CancelInvoke(mb, null);
            }
            c.destroyed = true;
        }

        // ---- invoke ----

        internal static void AddInvoke(MonoBehaviour target, string method, float delay) =>
            invokes.Add(new InvokeEntry { target = target, method = method, at = Time.time + delay });

        internal static void CancelInvoke(MonoBehaviour target, string method) =>
            invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));

        // ---- scenes ----

        /// <summary>Replaces the scene: destroys its objects (but those kept with DontDestroyOnLoad)
        /// and has the host build the named one.</summary>
        public static void LoadScene(string name)
        {
            // The scene is replaced inside this call, since SceneBuilder runs synchronously, so
            // code after the call already sees the new scene's objects; Unity's
            // SceneManager.LoadScene finishes its load in the next frame instead.
            Unload(roots.Where(r => !r.keepOnLoad).ToList());
            destroyQueue.RemoveAll(d => d.obj == null);
            ActiveScene = name;
            SceneBuilder?.Invoke(name);
        }

        /// <summary>As Unity unloads a scene: every object is disabled (OnDisable) before any is destroyed,
        /// so OnDisable still finds the others.</summary>
        static void Unload(List<GameObject> gone)
        {
            foreach (var r in gone) if (r) r.SetActive(false);
            foreach (var r in gone) DestroyNow(r);
        }

        /// <summary>Forgets every object and timer: a fresh player (tests start from here).</summary>
        public static void Reset()
        {
            Unload(roots.ToList());
            roots.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            enabledOnes.Clear();
            pendingLoad = null;
            running.Clear();
            version++;
            ActiveScene = "";
            Input.ClearFrame();
            Time.ResetClock();
        }

        // ---- the frame ----

        /// <summary>Bumped by every change of the hierarchy, its components or their activity.</summary>
        internal static int version;
        static int cachedVersion = -1;
        static List<MonoBehaviour> cachedActive = new List<MonoBehaviour>();
        /// <summary>The behaviours that have a routine running.</summary>
        internal static readonly HashSet<MonoBehaviour> running = new HashSet<MonoBehaviour>();

        /// <summary>The behaviours of the active objects that have a frame message (Start, Update,
        /// LateUpdate), parents before children; inactive subtrees get no messages.</summary>
        static List<MonoBehaviour> ActiveBehaviours()
        {
            if (cachedVersion == version) return cachedActive;
            var list = new List<MonoBehaviour>();
            var stack = new Stack<Transform>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                var go = t.gameObject;
                if (go.destroyed || !go.activeSelfFlag || go.isAsset) continue;
                foreach (var c in go.components)
                    if (c is MonoBehaviour mb && Of(mb.GetType()).Any) list.Add(mb);
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
            cachedVersion = version;
            return cachedActive = list;
        }

        sealed class Messages
        {
            public MethodInfo Start, Update, LateUpdate;
            public bool Any => Start != null || Update != null || LateUpdate != null;
        }

        static readonly Dictionary<Type, Messages> frameMessages = new Dictionary<Type, Messages>();

        static Messages Of(Type t)
        {
            if (!frameMessages.TryGetValue(t, out var m))
                frameMessages[t] = m = new Messages { Start = FindMessage(t, "Start", 0), Update = FindMessage(t, "Update", 0), LateUpdate = FindMessage(t, "LateUpdate", 0) };
            return m;
        }

        static void StepRoutines(bool endOfFrame)
        {
            foreach (var mb in running.ToArray())
                foreach (var co in mb.coroutines.ToArray())
                    if (endOfFrame ? co.waitsEndOfFrame : co.Ready()) co.Step();
        }

        /// <summary>Runs one frame of dt unscaled seconds.</summary>
        public static void Tick(float dt)
        {
            Time.Advance(dt);
            var behaviours = ActiveBehaviours();

            foreach (var mb in behaviours)
            {
                if (mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                var start = Of(mb.GetType()).Start;
                var r = start == null ? null : Call(mb, start, null);
                if (r is System.Collections.IEnumerator e && mb.isActiveAndEnabled) mb.StartCoroutine(e);
            }
            foreach (var mb in behaviours)
            {
                var update = Of(mb.GetType()).Update;
                if (update != null && mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, update, null);
            }

            foreach (var inv in invokes.Where(i => Time.time >= i.at).ToList())
            {
                invokes.Remove(inv);
                if (inv.target == null) continue;
                var m = FindMessage(inv.target.GetType(), inv.method, 0);
                if (m != null) Call(inv.target, m, null);
            }

            StepRoutines(false);
            behaviours = ActiveBehaviours();

            foreach (var mb in behaviours)
            {
                var late = Of(mb.GetType()).LateUpdate;
                if (late != null && mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, late, null);
            }

            StepRoutines(true);

            foreach (var d in destroyQueue.Where(d => Time.time >= d.at).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }

            if (pendingLoad != null && pendingLoad.allowSceneActivation)
            {
                var op = pendingLoad;
                pendingLoad = null;
                LoadScene(op.sceneName);
                op.Complete();
            }
            Input.ClearFrame();
        }
    }
}
