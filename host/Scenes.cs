// The scenes the game loads, as the Unity editor would have saved them: which MonoBehaviours
// stand at the top of each scene, which of them start hidden, and the children that the code
// expects under some of their fields.
using System;
using System.Collections.Generic;
using System.Linq;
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
            SerializedFields.ListCount = (type, field) =>
            {
                for (var t = type; t != null; t = t.BaseType)
                    if (ListCounts.TryGetValue(t.Name + "." + field, out var n)) return n;
                return 0;
            };
            Engine.SceneBuilder = Build;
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
    }
}
