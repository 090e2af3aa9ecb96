// The home panel, the bag and the equipment panels (issue 9): the slots and grids their scene held.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SyviTec.UI;
using SyviTec.PropSystem;
using UI.FrameWork;
using static Host.Scenes.HomeParts;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Home()
        {
            // One worn-equipment frame per slot, each set to its slot; 25 bag cells a page.
            RootSetup["UIPanel_EquipAndObject"] = go =>
                Slots<UIFrame_EquipShow>(go, "Equip_MTF", 10, (f, i) => f.CurrentFrameType = (EquipType)i);
            Children["UIPanel_EquipAndObject.CangKuObjectGrid"] = (25, "SyviTec.UI.UIFrame_Object_DragIcon");
            // The bag panel: tabs for the kinds its detail block (tokens, gems, artifacts) shows, and
            // that block inside the panel.
            RootSetup["UIPanel_ObjectPanel"] = go =>
            {
                Elements<UIFrame_PropTypeChoose, Prop_Type>(go, "TypeButtonList",
                    new[] { Prop_Type.LingPai, Prop_Type.BaoShi, Prop_Type.LingQi }, (f, t) => f.Cur_Type = t);
                Slots<UILabel_PropEffectShow>(Inside(go, "UIBlock_ObjectPanel_ShowProp"), "YuLing_PropertyGrid", 6, null);
            };
            Children["UIPanel_ObjectPanel.CangKuObjectGrid"] = (25, "SyviTec.UI.UIFrame_Object_PropPanel");
            Children["UIBlock_UseBaoXiang.Grid"] = (25, "SyviTec.UI.Object_Frame_Choose");

            // The breakthrough: three choices, a colour per grade, and the two filters of the
            // auto-reroll calling the panel back when they change.
            Children["UIPanel_LevelUp_TuPo.frame_Grid_MTF"] = (3, "SyviTec.UIFrame_TuPo");
            ListCounts["UIFrame_TuPo.Textcolors"] = 4;
            RootSetup["UIPanel_LevelUp_TuPo"] = go =>
            {
                var panel = go.GetComponent<UIPanel_LevelUp_TuPo>();
                Field(go, "ChoosePinZhi", typeof(UIPopupList)).GetComponent<UIPopupList>().onChange.Add(new EventDelegate(panel, "OnPopListChange"));
                Field(go, "ChooseProperty", typeof(UIPopupList)).GetComponent<UIPopupList>().onChange.Add(new EventDelegate(panel, "OnChoosePropertyChange"));
            };

            // The forge panel: its tab buttons under Button_MTF, the forge and furnace blocks inside the
            // forge page, and the smelt, combine, strengthen and divine-weapon pages inside the panel.
            RootSetup["UIPanel_MakeEquip"] = go =>
            {
                var tabs = Field(go, "Button_MTF").transform;
                foreach (var b in new[] { "DuanZao_Button", "RongLian_Button", "HeCheng_Button", "QiangHua_Button", "ShenBing_Button" })
                    Field(go, b, typeof(NGUIStateButton_NormolSprite), tabs);
                var forge = Field(go, "DuanZaoPanel").transform;
                Field(go, "UIBlock_MakeEquip", typeof(UIBlock_MakeEquip), forge);
                Inside(go, "UIBlock_LevelUp_QiLu", forge);
                foreach (var page in new[] { "UIBlock_RongLian", "UIPanel_HeCheng", "UIBlock_StrengthEquip", "UIPanelShenBing" })
                    Inside(go, page);
            };
            Children["UIBlock_RongLian.CangKuObjectGrid"] = (25, "SyviTec.UI.Object_Frame_Choose");
            RootSetup["UIBlock_AutoRongLian"] = go => Field(go, "ChoosePinZhi", typeof(UIPopupList)).GetComponent<UIPopupList>()
                .onChange.Add(new EventDelegate(go.GetComponent<UIBlock_AutoRongLian>(), "OnPopListChange"));
            RootSetup["UIPanel_HeCheng"] = go => Elements<UIFrame_PropTypeChoose, Prop_Type>(go, "TypeButtonList",
                new[] { Prop_Type.All, Prop_Type.LingPai, Prop_Type.BaoShi, Prop_Type.LingQi }, (f, t) => f.Cur_Type = t);
            ListCounts["UIPanel_HeCheng.CurentFrame"] = 1;
            Children["UIPanel_HeCheng.CangKuObjectGrid"] = (25, "SyviTec.UI.Object_Frame_Choose");
            ListCounts["UIBlock_StrengthEquip.Cur_Strength_Value"] = 3;
            ListCounts["UIBlock_StrengthEquip.Next_Strength_Value"] = 3;
            Children["UIBlock_StrengthEquip.CangKuObjectGrid"] = (25, "SyviTec.UI.Object_Frame_Choose");
            Children["UIPanelShenBing.Frame_MTF"] = (2, "SyviTec.UI.UIFrame_ShenBingChoose");
            ListCounts["UIBlockShenBingJieSuo.TuPoEffect"] = 2;
            ListCounts["UIBlock_ShenBingPoXian.TuPoEffect"] = 2;
            Children["UIPanel_Wing.WingChoose_MTF"] = (4, "SyviTec.UI.UIFrame_WingChoose");

            // The guardian beast is the map panel's fourth tab; the map jobs share the panel, so what
            // they set up there stays.
            Children.TryAdd("UIPanel_MapSetting.MapGrid", (2, "SyviTec.UI.UIFrame_MapFrame"));
            RootSetup.TryGetValue("UIPanel_MapSetting", out var map);
            RootSetup["UIPanel_MapSetting"] = go =>
            {
                map?.Invoke(go);
                if (go.transform.Find("Map_Type_MTF") == null)
                    Slots<UITypeChoose_MapSetting_PanelType>(go, "Map_Type_MTF", 4, (f, i) => f.mapSetting_PanelType = (MapSetting_PanelType)i);
            };
        }

        /// <summary>How the home part lays out the fields it places itself.</summary>
        internal static class HomeParts
        {
            /// <summary>Sets a field of the root's component to a new child (of the root or of parent) named after
            /// it: the child itself, its transform, or the component it is given. Returns the child.</summary>
            internal static GameObject Field(GameObject root, string field, Type component = null, Transform parent = null)
            {
                var owner = root.GetComponents<Component>().First(c => c.GetType().GetField(field, Flags) != null);
                var child = Child(parent ?? root.transform, field);
                var f = owner.GetType().GetField(field, Flags);
                f.SetValue(owner, component != null ? child.AddComponent(component) : f.FieldType == typeof(GameObject) ? (object)child : child.transform);
                return child;
            }

            /// <summary>Moves the scene root that a component field of the root names into the root (or into
            /// parent), shown with it, as the scene held that block inside its panel. Returns the block. (Roots are
            /// made in name order, and each block's name sorts before its panel's.)</summary>
            internal static GameObject Inside(GameObject root, string field, Transform parent = null)
            {
                var owner = root.GetComponents<Component>().First(c => c.GetType().GetField(field, Flags) != null);
                var f = owner.GetType().GetField(field, Flags);
                var block = Engine.Roots.SelectMany(r => r.GetComponents<Component>()).First(c => c.GetType() == f.FieldType);
                block.transform.SetParent(parent ?? root.transform, false);
                block.gameObject.SetActive(true);
                f.SetValue(owner, block);
                return block.gameObject;
            }

            /// <summary>A field's object with count children carrying T, each set up by init.</summary>
            internal static void Slots<T>(GameObject root, string field, int count, Action<T, int> init) where T : Component
            {
                var parent = Field(root, field);
                for (int i = 0; i < count; i++)
                {
                    var slot = Child(parent.transform, i.ToString()).AddComponent<T>();
                    init?.Invoke(slot, i);
                }
            }

            /// <summary>Fills a list field of the root's component with one child per value, each set up by init.</summary>
            internal static void Elements<T, V>(GameObject root, string field, V[] values, Action<T, V> init) where T : Component
            {
                var owner = root.GetComponents<Component>().First(c => c.GetType().GetField(field, Flags) != null);
                var list = new List<T>();
                foreach (var v in values)
                {
                    var e = Child(root.transform, field + list.Count).AddComponent<T>();
                    init(e, v);
                    list.Add(e);
                }
                owner.GetType().GetField(field, Flags).SetValue(owner, list);
            }

            const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
        }
    }
}
