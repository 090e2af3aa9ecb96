// The scenes the game loads, as the Unity editor would have saved them: which MonoBehaviours
// stand at the top of each scene, which of them start hidden, and the children that the code
// expects under some of their fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static readonly System.Reflection.Assembly game = typeof(SyviTec.GameInitailController).Assembly;

        /// <summary>The start menu.</summary>
        static readonly List<string> ZhuJieMian = new List<string>
        {
            "SyviTec.ConfigDataControllerCenter", "UI.FrameWork.UIManager", "FrameWorkHelper.ScenesController",
            "FrameWorkHelper.UILoadingPanel", "FrameWorkHelper.ResolutionManager", "FrameWorkHelper.SoundPlayerManager",
            "FrameWorkHelper.Text_Manager", "FrameWorkHelper.QuickExitUIFrameWork", "FrameWorkHelper.ACUnLockSteam",
            "SyviTec.UI.UIpanelStart", "SyviTec.UI.UIPanelSaveLoad", "SyviTec.UI.UIPanel_NewGame_LoadPlayerName",
            "SyviTec.UI.UIPanel_Setting", "SyviTec.UI.UIPanel_BuyTongGuan", "UI.FrameWork.UIOverAllAttentionPanel",
            "UI.FrameWork.UIOverAllTipsPanel",
        };

        /// <summary>The game screen: its managers, then every panel of the game (UIWindows).</summary>
        static readonly List<string> MainScene = new List<string>
        {
            "SyviTec.ConfigDataControllerCenter", "UI.FrameWork.UIManager", "FrameWorkHelper.ScenesController",
            "FrameWorkHelper.UILoadingPanel", "FrameWorkHelper.ResolutionManager", "FrameWorkHelper.SoundPlayerManager",
            "FrameWorkHelper.Text_Manager", "FrameWorkHelper.QuickExitUIFrameWork", "FrameWorkHelper.ACUnLockSteam",
            "SyviTec.BattleSystem.BattleScenes", "SyviTec.CharacterSystem.Timer_Controller", "SyviTec.UI.UIZhenRong_Runing",
            "UI.FrameWork.UIContoller_OnlyOnePanel", "SyviTec.Test", "SyviTec.GameInitailController",
        };

        /// <summary>The panels of the game screen that are always there (the bars and the battle's
        /// overlays); the code shows the others when they are asked for.</summary>
        static readonly HashSet<string> ShownAtStart = new HashSet<string>
        {
            "UIPanel_BattleInfo", "UIPanel_TopAssetPanel", "UIPanel_MainFunction", "UIPanel_DropProp",
            "UIPanel_ZhanLi", "UIPanel_DamageTongJi", "UIPanel_Drop_XunBao",
        };

        /// <summary>Panels of the start menu only.</summary>
        static readonly string[] MenuOnly = { "UIPanelSaveLoad", "UIPanel_NewGame_LoadPlayerName", "UIPanel_BuyTongGuan" };

        /// <summary>How many elements a serialized list or array holds ("Owner.field").</summary>
        static readonly Dictionary<string, int> ListCounts = new Dictionary<string, int>
        {
            ["ConfigDataControllerCenter.PinZhiColor"] = 10,
            ["UILoadingPanel.RandomBack"] = 3,
        };

        /// <summary>Fields whose objects the scene or prefab holds under another field's object of the same
        /// component ("Owner.field" → that field): the part under what the game hides to hide it.</summary>
        static readonly Dictionary<string, string> Inside = new Dictionary<string, string>
        {
            // An item cell: its icon and count go with the frame that SetAsEmpty hides.
            ["UIFrame_Object.Icon"] = "IconFrame",
            ["UIFrame_Object.Nums"] = "IconFrame",
        };

        /// <summary>Children placed under a field's object ("Owner.field"), with the component each carries
        /// (null: a placeholder that gains what it is asked for).</summary>
        static readonly Dictionary<string, (int count, string component)> Children = new Dictionary<string, (int, string)>
        {
            ["UIPanelSaveLoad.SaveLoad_MTF"] = (10, null),
            ["UIPanelSaveLoad.BeYongGrid"] = (10, null),
        };

        /// <summary>What a scene root holds beyond its component's fields, as the scene was laid out.</summary>
        static readonly Dictionary<string, Action<GameObject>> RootSetup = new Dictionary<string, Action<GameObject>>
        {
            // Five slots a side, each marked with its index and side.
            ["BattleScenes"] = go =>
            {
                for (int i = 0; i < 10; i++)
                {
                    var slot = Child(go.transform, i.ToString()).AddComponent<SyviTec.BattleSystem.Battle_Position>();
                    slot.Index = i % 5;
                    slot.Character_BattleType = i < 5 ? SyviTec.BattleSystem.Character_BattleType.Player : SyviTec.BattleSystem.Character_BattleType.Enemy;
                }
            },
        };

        // What each part of the game adds to the scenes (Scenes.<part>.cs).
        static partial void StartMenu();
        static partial void GameScreen();
        static partial void Home();
        static partial void Spirits();
        static partial void Economy();
        static partial void Battles();

        static bool installed;

        public static void Install()
        {
            if (!installed)
            {
                installed = true;
                StartMenu();
                GameScreen();
                Home();
                Spirits();
                Economy();
                Battles();
            }
            SerializedFields.ListCount = (type, field) => ByType(ListCounts, type, field);
            SerializedFields.Under = (type, field) => ByType(Inside, type, field);
            Engine.SceneBuilder = Build;
        }

        /// <summary>The entry of "Owner.field" for the type or the nearest type it derives from.</summary>
        static T ByType<T>(Dictionary<string, T> map, Type type, string field)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (map.TryGetValue(t.Name + "." + field, out var v)) return v;
            return default;
        }

        static Type Find(string name) => game.GetType(name) ?? throw new InvalidOperationException("no class " + name);

        public static void Build(string scene)
        {
            List<Type> types;
            if (scene == "ZhuJieMian") types = ZhuJieMian.Select(Find).ToList();
            else if (scene == "MainScene")
            {
                types = MainScene.Select(Find).ToList();
                types.AddRange(game.GetTypes().Where(t => t.IsSubclassOf(typeof(UI.FrameWork.UIWindows)) && !t.IsAbstract
                    && !MenuOnly.Contains(t.Name) && !types.Contains(t)).OrderBy(t => t.Name, StringComparer.Ordinal));
            }
            else throw new InvalidOperationException("no scene " + scene);

            // Kept objects (DontDestroyOnLoad) stay; the scene does not hold a second one.
            types.RemoveAll(t => Engine.Roots.Any(r => Has(r, t)));
            var roots = new List<GameObject>();
            SerializedFields.Deferred = true;
            foreach (var t in types)
            {
                var go = new GameObject(t.Name) { isPlaceholder = true };
                go.SetActive(false);
                go.AddComponent(t);
                // Panels that refresh themselves on a timer carry the timer beside them.
                if (typeof(FrameWorkHelper.IRefreInterface).IsAssignableFrom(t)) go.AddComponent<FrameWorkHelper.UIWindosRefreByTime>();
                if (RootSetup.TryGetValue(t.Name, out var setup)) setup(go);
                roots.Add(go);
            }
            SerializedFields.Deferred = false;
            foreach (var go in roots)
                foreach (var c in go.GetComponents<Component>().Concat(go.GetComponentsInChildren<Component>(true)).Distinct().ToList())
                    if (!(c is Transform)) SerializedFields.Fill(c);
            foreach (var go in roots)
                foreach (var c in go.GetComponents<MonoBehaviour>())
                    AddChildren(c);
            foreach (var go in roots)
                if (!StartsHidden(go)) go.SetActive(true);
        }

        /// <summary>Panels start hidden until the code shows them, as they are saved in the scenes.</summary>
        static bool StartsHidden(GameObject go) =>
            Has(go, typeof(UI.FrameWork.UIWindows)) && !ShownAtStart.Contains(go.name) || Has(go, typeof(FrameWorkHelper.UILoadingPanel));

        /// <summary>Whether the object carries such a component (GetComponent would add one to a placeholder).</summary>
        static bool Has(GameObject go, Type type) => go.GetComponents<Component>().Any(type.IsInstanceOfType);

        static void AddChildren(MonoBehaviour owner)
        {
            foreach (var f in SerializedFields.Fields(owner.GetType()))
            {
                if (!Children.TryGetValue(f.DeclaringType.Name + "." + f.Name, out var spec)) continue;
                var value = f.GetValue(owner);
                var parent = value as Transform ?? (value as GameObject)?.transform ?? (value as Component)?.transform;
                if (parent == null) continue;
                for (int i = 0; i < spec.count; i++)
                {
                    var child = Child(parent, i.ToString());
                    if (spec.component != null) child.AddComponent(Find(spec.component));
                }
            }
        }

        static GameObject Child(Transform parent, string name)
        {
            var child = new GameObject(name) { isPlaceholder = true };
            child.transform.SetParent(parent, false);
            return child;
        }

        // The layout helpers of the parts.

        /// <summary>A field of the type (or a serialized one of a type it derives from).</summary>
        static FieldInfo FieldOf(Type type, string field) =>
            type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? SerializedFields.Fields(type).FirstOrDefault(f => f.Name == field);

        /// <summary>The component of the object that has the field, and the field.</summary>
        static (MonoBehaviour owner, FieldInfo f) FieldOf(GameObject go, string field) =>
            go.GetComponents<MonoBehaviour>().Select(c => (c, FieldOf(c.GetType(), field))).First(p => p.Item2 != null);

        /// <summary>Sets a field as the scene held it.</summary>
        static void Set(object owner, string field, object value) => FieldOf(owner.GetType(), field).SetValue(owner, value);

        /// <summary>Gives a field of the root's component the object: itself, its transform or its component of the field's type.</summary>
        static void Give(GameObject root, string field, GameObject go)
        {
            var (owner, f) = FieldOf(root, field);
            f.SetValue(owner, f.FieldType == typeof(GameObject) ? go : f.FieldType == typeof(Transform) ? go.transform : (object)go.AddComponent(f.FieldType));
        }

        /// <summary>Gives a field of the root's component a new child of the root named after it, and likewise the
        /// fields named inside it children of that object (as the scene nests them). Returns the object.</summary>
        static GameObject Place(GameObject root, string field, params string[] inside)
        {
            var holder = Child(root.transform, field);
            Give(root, field, holder);
            foreach (var name in inside) Give(root, name, Child(holder.transform, name));
            return holder;
        }

        /// <summary>Lays out a field of the root's component as an object named after it with count children named
        /// 0, 1, … (flat: children field0, field1, … of the root itself), each set up by each. A list field gets
        /// the children's components, another field the object as Place gives it. Returns the object.</summary>
        static GameObject Lay(GameObject root, string field, int count, Action<GameObject, int> each = null, bool flat = false)
        {
            var holder = flat ? root : Child(root.transform, field);
            var children = new List<GameObject>();
            for (int i = 0; i < count; i++)
            {
                children.Add(Child(holder.transform, flat ? field + i : i.ToString()));
                each?.Invoke(children[i], i);
            }
            var (owner, f) = FieldOf(root, field);
            if (!f.FieldType.IsGenericType) Give(root, field, holder);
            else
            {
                var list = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
                foreach (var c in children) list.Add(c.GetComponent(f.FieldType.GetGenericArguments()[0]));
                f.SetValue(owner, list);
            }
            return holder;
        }

        /// <summary>Lay with children carrying T, each set up by init.</summary>
        static GameObject Lay<T>(GameObject root, string field, int count, Action<T, int> init = null, bool flat = false) where T : Component =>
            Lay(root, field, count, (c, i) => { var t = c.AddComponent<T>(); init?.Invoke(t, i); }, flat);

        /// <summary>Lays out a button under parent that opens a window (its UIButton.onClick calls the window's
        /// EnterThisPanel, as the scene wired it), and gives the window the game's exit button. (The window's name
        /// sorts before the parent's root, so it is made first.)</summary>
        static void Opener(GameObject parent, string name, string window)
        {
            var target = Engine.Roots.SelectMany(r => r.GetComponents<MonoBehaviour>()).First(c => c.GetType().Name == window);
            Child(parent.transform, name).AddComponent<UIButton>().onClick.Add(new EventDelegate(target, "EnterThisPanel"));
            Child(target.transform, "ExitButton").AddComponent<UI.FrameWork.ExitButton>().ToParentUIWindowsExit = true;
        }

        /// <summary>Moves the scene root carrying the block a panel's field names inside the panel (or parent), shown
        /// with it, as the scene held the block, and gives the field the block. Returns the block. (Roots are made in
        /// name order, and each block's name sorts before its panel's.)</summary>
        static GameObject Nest(GameObject panel, string field, Transform parent = null)
        {
            var (owner, f) = FieldOf(panel, field);
            var block = Engine.Roots.SelectMany(r => r.GetComponents<Component>()).First(f.FieldType.IsInstanceOfType);
            block.transform.SetParent(parent ?? panel.transform, false);
            block.gameObject.SetActive(true);
            f.SetValue(owner, block);
            return block.gameObject;
        }
    }
}
