// The Unity player's part, and no more: starts the first scene, runs the frame loop and turns
// typed commands into the input NGUI and Unity would deliver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// One game session: the constructor clears the engine's statics and starts the first scene,
    /// and each Run call acts on one command line and then reports any scene change and which scene
    /// roots appeared or vanished.
    /// </summary>
    public class Player
    {
        /// <summary>Seconds of one frame.</summary>
        public const float FrameTime = 0.05f;

        /// <summary>
        /// Set by the quit command or by the engine's quit callback; Frames stops ticking and Main
        /// stops reading input once it is true.
        /// </summary>
        public bool Quit { get; private set; }

        readonly Action<string> print;
        /// <summary>
        /// The object that last received OnHover(true), kept across commands so the next hover on a
        /// different object first sends it OnHover(false).
        /// </summary>
        GameObject hovered;

        public Player(string saveDir, int? seed, Action<string> print)
        {
            this.print = print;
            // The engine, asset and quitting state are cleared before anything else, so a second
            // Player in the same process starts from the first scene again.
            Engine.Reset();
            SerializedFields.ForgetAssets();
            Application.ClearQuitting();
            Application.persistentDataPath = Path.GetFullPath(saveDir);
            // The save directory is resolved to a full path and created before the first scene
            // loads and ticks.
            Directory.CreateDirectory(Application.persistentDataPath);
            // A new start reads the settings file and its language's texts again (the game keeps them in statics).
            FrameWorkHelper.PlayerSetting.PlayerSettingDataObject = null;
            FrameWorkHelper.TextHelper.SetLanguage();
            // The seed is set before the scene loads, so random draws from the first frame on
            // follow it.
            if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
            // The callback is set before LoadScene, so a quit requested during startup also sets
            // Quit.
            Engine.QuitRequested = () => Quit = true;
            Scenes.Install();
            Engine.LoadScene("ZhuJieMian");
            // One tick lets the loaded scene's objects start before the first command is run.
            Engine.Tick(FrameTime);
        }

        public void Frames(int count)
        {
            // The loop checks Quit before each tick, so a long wait that triggers a quit ticks no
            // further.
            for (int i = 0; i < count && !Quit; i++) Engine.Tick(FrameTime);
        }

        /// <summary>Runs one command line; the effect is printed.</summary>
        public void Run(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return;
            // At most three pieces: command, path and the rest, so TEXT keeps its spaces; "type
            // Panel/Name hello world" gives ["type", "Panel/Name", "hello world"]. The line is
            // non-empty here, so parts[0] exists.
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            // The root names shown before the command, compared with those after it at the end of
            // Run.
            var before = Visible();
            var scene = Engine.ActiveScene;
            switch (parts[0])
            {
                case "click":
                    // Target prints why the object can't be used and returns false, so the command
                    // then does nothing.
                    if (Target(parts, out var go))
                    {
                        // NGUI turns a disabled button's collider off: no component of it hears the click.
                        if (go.GetComponents<Component>().OfType<UIButton>().Any(b => !b.isEnabled))
                        {
                            print("disabled: " + parts[1]);
                            break;
                        }
                        // In NGUI a touch ID of -1 is the left mouse button, which handlers read
                        // from currentTouchID.
                        UICamera.currentTouchID = -1;
                        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                        print("clicked " + parts[1]);
                        // One frame runs so the click's effects land before the visibility diff
                        // below.
                        Frames(1);
                    }
                    break;
                case "hover":
                    if (Target(parts, out go))
                    {
                        // The pointer leaves what it was over and enters this object, as NGUI tells them.
                        if (hovered != null && hovered != go) hovered.SendMessage("OnHover", false, SendMessageOptions.DontRequireReceiver);
                        hovered = go;
                        go.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
                        print("hovering " + parts[1]);
                        Frames(1);
                    }
                    break;
                case "drag":
                    // As NGUI drags: pressed on PATH, held over TARGET a frame (the pointer's ray hits it), released there.
                    var onto = parts.Length > 2 ? Engine.FindPath(parts[2]) : null;
                    if (Target(parts, out go))
                    {
                        if (onto == null) { print("no such object: " + (parts.Length > 2 ? parts[2] : "")); break; }
                        UICamera.currentCamera = Camera.main;
                        go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
                        // The target counts as under the pointer for exactly one frame, then is
                        // cleared so later frames see nothing there.
                        Physics.underPointer = onto;
                        Frames(1);
                        go.SendMessage("OnDragDropRelease", onto, SendMessageOptions.DontRequireReceiver);
                        Physics.underPointer = null;
                        print("dragged " + parts[1] + " onto " + parts[2]);
                        Frames(1);
                    }
                    break;
                case "type":
                    if (Target(parts, out go))
                    {
                        // With no TEXT the field is set to the empty string.
                        go.GetComponent<UIInput>().value = parts.Length > 2 ? parts[2] : "";
                        print("typed into " + parts[1]);
                        Frames(1);
                    }
                    break;
                case "select":
                    if (Target(parts, out go))
                    {
                        // A slider takes the value as its position (0 to 1), as a drag would leave it.
                        var slider = go.GetComponents<Component>().OfType<UISlider>().FirstOrDefault();
                        if (slider != null)
                        {
                            // Invariant culture makes "0.5" read the same on any system; a missing
                            // value gives 0.
                            slider.value = float.Parse(parts.Length > 2 ? parts[2] : "0", CultureInfo.InvariantCulture);
                            print("slid to " + slider.value.ToString("F2", CultureInfo.InvariantCulture));
                            Frames(1);
                            break;
                        }
                        var list = go.GetComponent<UIPopupList>();
                        var value = parts.Length > 2 ? parts[2] : "";
                        // An unknown item leaves the list unchanged and prints its choices, but a
                        // frame still runs.
                        if (!list.items.Contains(value)) print("no such item; items: " + string.Join(", ", list.items));
                        else
                        {
                            list.value = value;
                            print("selected " + value);
                        }
                        Frames(1);
                    }
                    break;
                case "key":
                case "hold":
                case "release":
                    // Key names are matched ignoring case, so "space" gives KeyCode.Space; hold
                    // and release print nothing and run no frame, while key presses and then runs
                    // one frame.
                    if (parts.Length < 2 || !Enum.TryParse<KeyCode>(parts[1], true, out var key)) print("no such key");
                    else if (parts[0] == "hold") Input.Hold(key);
                    else if (parts[0] == "release") Input.Release(key);
                    else
                    {
                        Input.Press(key);
                        print("pressed " + key);
                        Frames(1);
                    }
                    break;
                case "wait":
                    if (parts.Length < 2 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) print("wait SECONDS");
                    else
                    {
                        // The wait is rounded up to whole frames: "wait 0.12" gives 0.12 / 0.05 =
                        // 2.4, so 3 frames (0.15 s of game time).
                        Frames((int)Math.Ceiling(seconds / FrameTime));
                        print($"waited {seconds}s (game time {Time.time:F1}s)");
                    }
                    break;
                case "show":
                    Show(parts.Length > 1 ? parts[1] : null);
                    break;
                case "quit":
                    Application.Quit();
                    Quit = true;
                    break;
                default:
                    // Any unknown word, "help" included, prints the command list.
                    print("commands: click PATH | hover PATH | drag PATH TARGET | type PATH TEXT | select PATH VALUE | key KEY | hold KEY | release KEY | wait SECONDS | show [PATH] | quit");
                    break;
            }
            if (Engine.ActiveScene != scene) print("scene: " + Engine.ActiveScene);
            var after = Visible();
            // Set differences of root names: if "A" and "B" were shown before and "B" and "C"
            // after, this prints "shown: C" and "hidden: A".
            var shown = after.Except(before).ToList();
            var hidden = before.Except(after).ToList();
            if (shown.Count > 0) print("shown: " + string.Join(", ", shown));
            if (hidden.Count > 0) print("hidden: " + string.Join(", ", hidden));
        }

        /// <summary>
        /// Succeeds only when PATH names an object that is active in the hierarchy; a missing or
        /// hidden object prints its reason.
        /// </summary>
        bool Target(string[] parts, out GameObject go)
        {
            go = parts.Length > 1 ? Engine.FindPath(parts[1]) : null;
            if (go == null) print("no such object: " + (parts.Length > 1 ? parts[1] : ""));
            else if (!go.activeInHierarchy) print("not shown: " + parts[1]);
            else return true;
            return false;
        }

        /// <summary>The names of the shown scene roots (panels and managers).</summary>
        static HashSet<string> Visible() => new HashSet<string>(Engine.Roots.Where(r => r.activeSelf).Select(r => r.name));

        /// <summary>
        /// With no PATH this lists every active root by name only (depth 0); with PATH it walks
        /// that object's whole subtree (depth 99).
        /// </summary>
        void Show(string path)
        {
            var roots = path == null ? Engine.Roots.Where(r => r.activeSelf).ToList() : new List<GameObject> { Engine.FindPath(path) };
            if (roots[0] == null)
            {
                print("no such object: " + path);
                return;
            }
            var sb = new StringBuilder();
            foreach (var r in roots) Describe(r, path == null ? 0 : 99, 0, sb);
            print(sb.ToString().TrimEnd());
        }

        /// <summary>
        /// Writes one line per object that is active itself, indented two spaces a level, then
        /// recurses into its children; an inactive object hides its whole subtree. Each component
        /// adds at most one tag, taken from the first case that matches it.
        /// </summary>
        static void Describe(GameObject go, int depth, int indent, StringBuilder sb)
        {
            if (!go.activeSelf) return;
            sb.Append(new string(' ', indent * 2)).Append(go.name);
            foreach (var c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case UILabel l when !string.IsNullOrEmpty(l.text): sb.Append(" \"").Append(l.text.Replace("\n", "\\n")).Append('"'); break;
                    case UISprite s when !string.IsNullOrEmpty(s.spriteName): sb.Append(" [").Append(s.spriteName).Append(']'); break;
                    case UIInput i: sb.Append(" <").Append(i.value).Append('>'); break;
                    case UIPopupList p: sb.Append(" {").Append(p.value).Append('}'); break;
                    case UISlider s: sb.Append(" =").Append(s.value.ToString("F2", CultureInfo.InvariantCulture)); break;
                    case UIButton b when !b.isEnabled: sb.Append(" (disabled)"); break;
                    case HUDText h when h.shown.Count > 0: sb.Append(" ~").Append(string.Join(" ", h.shown)).Append('~'); break;
                }
            }
            sb.Append('\n');
            // depth counts down one per level, so children are listed only while it is above zero.
            if (depth <= 0) return;
            foreach (Transform child in go.transform) Describe(child.gameObject, depth - 1, indent + 1, sb);
        }
    }

    public static class Program
    {
        /// <summary>
        /// Reads the options that have a following value; an option without a value, or any other
        /// argument, is ignored.
        /// </summary>
        public static int Main(string[] args)
        {
            string saveDir = "save";
            int? seed = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--save-dir" && i + 1 < args.Length) saveDir = args[++i];
                else if (args[i] == "--seed" && i + 1 < args.Length) seed = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else if (args[i] == "--data" && i + 1 < args.Length) Application.streamingAssetsPath = Path.GetFullPath(args[++i]);
            }
            Console.OutputEncoding = Encoding.UTF8;
            // Game log messages go to the same console as the command output.
            UnityEngine.Debug.output = Console.WriteLine;
            var player = new Player(saveDir, seed, Console.WriteLine);
            Console.WriteLine("scene: " + Engine.ActiveScene + " (type 'help' for the commands)");
            string line;
            // Stops on the quit flag or at end of input, so a piped script ends the run when it
            // runs out of lines.
            while (!player.Quit && (line = Console.ReadLine()) != null)
            {
                // Each command is echoed before its output, so a transcript of piped input reads
                // as a session.
                Console.WriteLine("> " + line);
                player.Run(line);
            }
            return 0;
        }
    }
}
