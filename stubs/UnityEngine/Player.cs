// Stand-in for the Unity player's services: Time (advanced by Engine.Tick), Input (fed by the
// host), Debug (to stderr), Application, PlayerPrefs (a file under persistentDataPath), Screen,
// Cursor, QualitySettings, Canvas and Resources (blank placeholders for the assets the project
// lacks).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        // The clocks add up in double, as Unity reads them off a double clock: float sums of 0.05 drift
        // (an hour of realtime waits of 0.5 s would take 75 s more).
        static double clock, realClock;
        public static float time => (float)clock;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup => (float)realClock;
        /// <summary>
        /// Fixed at Unity's default step of 0.02; there is no fixedDeltaTime to change it.
        /// </summary>
        public static float fixedUnscaledDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        /// <summary>
        /// Unlike Unity, deltaTime has no maximumDeltaTime cap, and realtimeSinceStartup moves only
        /// here, by dt per frame, rather than with the wall clock.
        /// </summary>
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            realClock += dt;
            clock += deltaTime;
        }

        internal static void ResetClock()
        {
            clock = realClock = 0;
            deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressedThisFrame = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }

        /// <summary>Presses a key for the next frame (the host's "key" command).</summary>
        public static void Press(KeyCode key)
        {
            down.Add(key);
            pressedThisFrame.Add(key);
        }

        /// <summary>Holds a key down until Release.</summary>
        public static void Hold(KeyCode key) => held.Add(key);

        public static void Release(KeyCode key) => held.Remove(key);

        internal static void ClearFrame()
        {
            down.Clear();
            pressedThisFrame.Clear();
        }

        /// <summary>
        /// Only Press sets this; a key given by Hold never reads as just pressed, while in Unity a
        /// key reads so on the frame it goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key) || pressedThisFrame.Contains(key);
        // The mouse buttons are the keys Mouse0..Mouse2 (the host's "key Mouse0" clicks on empty screen).
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2,
    }

    public static class Debug
    {
        /// <summary>Where the messages go: standard error, unless the host points it elsewhere.</summary>
        public static Action<string> output = Console.Error.WriteLine;

        /// <summary>Receives each message as well (tests listen here).</summary>
        public static event Action<string> logged;

        static void Write(string kind, object message)
        {
            var text = message?.ToString() ?? "Null";
            output?.Invoke(kind + text);
            logged?.Invoke(kind + text);
        }

        public static void Log(object message) => Write("[Log] ", message);
        public static void Log(object message, Object context) => Write("[Log] ", message);
        public static void LogWarning(object message) => Write("[Warning] ", message);
        public static void LogWarning(object message, Object context) => Write("[Warning] ", message);
        public static void LogError(object message) => Write("[Error] ", message);
        public static void LogError(object message, Object context) => Write("[Error] ", message);
        public static void LogException(Exception exception) => Write("[Exception] ", exception);
    }

    public static class Application
    {
        static string persistent;
        static string streaming;

        /// <summary>The save folder; the host takes it from --save-dir.</summary>
        public static string persistentDataPath
        {
            get => persistent ??= Path.GetFullPath("save");
            set => persistent = value;
        }

        /// <summary>The designer data folder (data/ of the project).</summary>
        public static string streamingAssetsPath
        {
            get => streaming ??= FindData();
            set => streaming = value;
        }

        /// <summary>
        /// The same folder as streamingAssetsPath here; in Unity the streaming assets folder lies
        /// inside dataPath.
        /// </summary>
        public static string dataPath => streamingAssetsPath;

        public static int targetFrameRate { get; set; } = -1;
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
            Engine.QuitRequested?.Invoke();
        }

        static string FindData()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Game.csproj")) && Directory.Exists(Path.Combine(d.FullName, "data")))
                        return Path.Combine(d.FullName, "data");
            return Path.GetFullPath("data");
        }

        /// <summary>Drops the quit handlers (a fresh player for each test).</summary>
        public static void ClearQuitting() => quitting = null;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string File_ => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != File_)
                {
                    loadedFrom = File_;
                    values = new Dictionary<string, string>();
                    if (File.Exists(File_))
                        foreach (var line in File.ReadAllLines(File_))
                        {
                            int i = line.IndexOf('=');
                            if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                        }
                }
                return values;
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(File_, Values.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>
        /// Each set rewrites the file at once; Unity keeps changes in memory until Save or quit.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static float GetFloat(string key, float defaultValue = 0f) =>
            Values.TryGetValue(key, out var v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;

        /// <summary>
        /// Takes effect at once; Unity switches resolution when the current frame ends.
        /// </summary>
        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
        }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public sealed class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>The prefab at that path: a blank placeholder that gains the components asked of it.</summary>
        public static GameObject Prefab(string path)
        {
            if (!prefabs.TryGetValue(path, out var go) || go == null)
                prefabs[path] = go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true) { isPlaceholder = true };
            return go;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path) => Load(path, typeof(GameObject));

        /// <summary>
        /// Unlike Unity, which returns null for a missing asset, a GameObject or any other
        /// non-component type gives an object at any path, a ScriptableObject type gives the one
        /// shared asset whatever the path, and the untyped Load asks only for a GameObject.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject) || type == typeof(Object)) return Prefab(path);
            if (typeof(Component).IsAssignableFrom(type)) return Prefab(path).GetComponent(type);
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return SerializedFields.Asset(type);
            if (type.IsAbstract) type = typeof(Texture2D);
            var art = (Object)Activator.CreateInstance(type, true);
            art.name = path.Substring(path.LastIndexOf('/') + 1);
            return art;
        }

    }
}
