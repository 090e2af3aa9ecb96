// The spirit panels, the lineup, formations, research and bestiary (issue 10): the frames their scene held.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.UI;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Spirits()
        {
            // A head for each of the 22 spirits in the hub, the spirit panel and the lineup.
            foreach (var grid in new[] { "UIpanel_SyviTec_TotalyPanel.SyviTec_Gird", "UIPanel_SyviTec.SyviTec_Gird", "UIPanel_BuZhen.SyviTec_Gird" })
                Children[grid] = (22, "SyviTec.UI.UIFrame_SyviTecHead");
            // The bond frames (of the battle bar and the lineup) carry their trigger and open the lineup when clicked.
            var bond = Resources.Prefab("UIFrame_JiBanShow");
            bond.GetComponent<UIEventTrigger>();
            bond.GetComponent<UIFrame_JiBanShow>().ClickToBuZhen = true;
            // The hub's close button.
            RootSetup["UIpanel_SyviTec_TotalyPanel"] = go => Child(go.transform, "ExitButton").AddComponent<UI.FrameWork.ExitButton>().ToParentUIWindowsExit = true;
            RootSetup["UIPanel_SyviTec"] = go =>
            {
                var panel = go.GetComponent<UIPanel_SyviTec>();
                // The type filter: one button per type (All first), each clicking the panel's ClickEvent.
                FrameList<UIFrame_SyviTecTypeChoose>(panel, "uIFrame_SyviTecTypeChoosesList", 6, (f, i) =>
                {
                    f.Cur_Type = SyviTecTypeEnum.All + i;
                    UIEventListener.Get(f.gameObject).onClick = panel.ClickEvent;
                });
                // The equipment and property blocks (roots built before this one) lie in the panel; the skill block shows
                // the spirit's three skills. The gear slots lie ahead of the equipment block, so they are awake (their
                // right-click unequip set) before the block sets their left click to open its picker.
                Engine.FindPath("UIBlock_SyviTec_Equip/SyviTecEquip_MTF").transform.SetParent(go.transform, false);
                NestBlock(panel, "UIBlock_SyviTec_Equip");
                NestBlock(panel, "UIBlock_SyviTec_Property");
                var skills = Child(go.transform, "UIBlock_SyviTec_Skill").AddComponent<UIBlock_SyviTec_Skill>();
                FieldOf(panel, "UIBlock_SyviTec_Skill").SetValue(panel, skills);
                FrameList<UIFrame_Skill>(skills, "SkillGrid", 3);
            };
            // The unopened equipment-and-property panel names the same property block (one window of a type).
            RootSetup["UIPanel_SyviTec_EquipAndProperty"] = go =>
                NestBlock(go.GetComponent<UIPanel_SyviTec_EquipAndProperty>(), "UIBlock_SyviTec_Property", Engine.FindPath("UIPanel_SyviTec/UIBlock_SyviTec_Property"));
            // The spirit's eight gear slots (artifact, token, six gems) and a 16-cell picker page.
            var slots = new[] { (Prop_Type.LingQi, 1), (Prop_Type.LingPai, 1) }.Concat(Enumerable.Range(1, 6).Select(i => (Prop_Type.BaoShi, i))).ToArray();
            RootSetup["UIBlock_SyviTec_Equip"] = go =>
            {
                var block = go.GetComponent<UIBlock_SyviTec_Equip>();
                FrameList<UIFrame_SyviTecEquip>(block, "SyviTecEquip_MTF", slots.Length, (f, i) => (f.Prop_Type, f.Index) = slots[i]);
                LayInside(block, "ShowCHooseEquip_GO", "CangKuObjectGrid", "PageLabel", "NextPage", "BackPage", "ExitButton");
            };
            Children["UIBlock_SyviTec_Equip.CangKuObjectGrid"] = (16, "SyviTec.UI.UIFrame_SyviTecEquip_Choose");
            // One row per stat, ATK to armour piercing.
            RootSetup["UIBlock_SyviTec_Property"] = go => FrameList<UIFrame_PropertyShow_Humand>(go.GetComponent<UIBlock_SyviTec_Property>(), "PropertGrid", 16,
                (f, i) => FieldOf(f, "CurrentProperty").SetValue(f, (PropertyTypeEnum)i));
            // Below the cap the level-up block shows its level buttons, at the cap its cap raise.
            RootSetup["UIBlock_SyviTec_LevelUp"] = go =>
            {
                var block = go.GetComponent<UIBlock_SyviTec_LevelUp>();
                LayInside(block, "Common_GO", "PropertyGrid", "Level_1", "Level_1_EXP", "Level_10", "Level_10_EXP", "Level_100", "Level_100_EXP");
                LayInside(block, "Max_Level_GO", "UIFrame_Object_MatCost", "PropertyGrid_MaxLevel", "LevelMaxLevel", "MaxOK", "MaxFalse");
            };
            // One frame per divine skill of the data (six).
            Children["UIBlock_ShenTong.Grid_MTF"] = (6, "SyviTec.UI.UIFrame_ShenTong");
            // The lineup's five positions: a back plate a dragged portrait is dropped on, and the draggable portrait
            // holding the spirit's picture, name and level.
            RootSetup["UIPanel_BuZhen"] = go => FrameList<UIFrame_SyviTec_BuZhenFrame>(go.GetComponent<UIPanel_BuZhen>(), "uIFrame_SyviTec_BuZhenFramesList", 5, (f, i) =>
            {
                Child(f.transform, "Back").AddComponent<UIFrame_ZhenRongBack>();
                LayInside(f, "LiHui_Link", "LiHui", "SyviTec_Name", "Lv").AddComponent<UIFrame_BuZhenLiHuiDrag>();
            });
            // A frame per formation (1–9); the info block shows the unlock part or the level-up/use part.
            RootSetup["UIPanel_ZhenFa"] = go =>
            {
                var panel = go.GetComponent<UIPanel_ZhenFa>();
                FrameList<UIFrame_ZhenFaFrame>(panel, "Frame_MTF", 9);
                // The info block (a UIRefreshMono) carries its timed refresher.
                var info = Child(go.transform, "UIBlock_ZhenFaInfo").AddComponent<UIBlock_ZhenFaInfo>();
                info.gameObject.isPlaceholder = false;
                info.gameObject.AddComponent<FrameWorkHelper.UIWindosRefreByTime>();
                FieldOf(panel, "UIBlock_ZhenFaInfo").SetValue(panel, info);
                LayInside(info, "UnLock", "JieSuoButton", "JieSuoRemand", "JieSuo_RedPoint");
                LayInside(info, "HadLock", "LevelUpRemand", "LevelUpButton", "ShangZhenButton", "HaveUpButton", "LevelUp_RedPoint", "ShangZhen_RedPoint");
            };
            // Research: a tab per kind, and a group of two tiles per kind (the research 1–8 of the data).
            RootSetup["UIPanelYanJiu"] = go =>
            {
                var panel = go.GetComponent<UIPanelYanJiu>();
                FrameList<UIPanelYanJiuTypeChooseFrame>(panel, "ChooseFrame_MTF", 4, (f, i) => f.UIPanelYanJiuType = (UIPanelYanJiuType)i);
                var groups = new List<Transform>();
                foreach (var kind in new[] { "Maker", "Asset", "Battle", "Other" })
                {
                    groups.Add(Child(go.transform, kind).transform);
                    SetObject(panel, kind, groups[^1].gameObject);
                    for (int j = 0; j < 2; j++) Child(groups[^1], j.ToString()).AddComponent<UIFrame_YanJiu>().Index = groups.Count * 2 - 1 + j;
                }
                FieldOf(panel, "AllMTF").SetValue(panel, groups);
                var info = Child(go.transform, "UIBlock_KeJiInfo").AddComponent<UIBlock_KeJiInfo>();
                FieldOf(panel, "UIBlock_KeJiInfo").SetValue(panel, info);
                LayInside(info, "LevelUp_GO", "UIFrame_Object_MatCost", "LevelUp_Button", "LevelUp_Button_Auto", "RedPoint", "Auto_RedPoint");
            };
            // The bestiary: a cell per enemy of the data (six).
            Children["UIPanel_TuJian.Frame_MTF"] = (6, "SyviTec.UI.UIFrame_TuJian");
            // Ten lineup presets (the records the lineup keeps), five heads each.
            Children["UIBlock_MangerZhenRong.MTF"] = (10, "SyviTec.UI.UIFrame_SaveZhenRong");
            ListCounts["UIFrame_SaveZhenRong.uIFrame_SyviTecHead_SaveZhenRongsList"] = 5;
        }

        static FieldInfo FieldOf(object owner, string field) => owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

        /// <summary>Moves the scene root carrying a panel field's block under the panel, shown with it, as the
        /// block lay inside that panel in the scene (or gives the field a block already placed).</summary>
        static void NestBlock(Component panel, string field, GameObject placed = null)
        {
            var f = FieldOf(panel, field);
            var block = (placed ? new[] { placed } : Engine.Roots).SelectMany(r => r.GetComponents<Component>()).First(f.FieldType.IsInstanceOfType);
            if (!placed)
            {
                block.transform.SetParent(panel.transform, false);
                block.gameObject.SetActive(true);
            }
            f.SetValue(panel, block);
        }

        /// <summary>Places the objects of an owner's fields inside the object of its container field, as they lay in the scene.</summary>
        static GameObject LayInside(Component owner, string container, params string[] fields)
        {
            var holder = Child(owner.transform, container);
            SetObject(owner, container, holder);
            foreach (var name in fields) SetObject(owner, name, Child(holder.transform, name));
            return holder;
        }

        /// <summary>Gives an owner's field the object (or its component of the field's type).</summary>
        static void SetObject(Component owner, string field, GameObject go)
        {
            var f = FieldOf(owner, field);
            f.SetValue(owner, f.FieldType == typeof(GameObject) ? go : f.FieldType == typeof(Transform) ? go.transform : (object)go.AddComponent(f.FieldType));
        }

        /// <summary>Gives an owner's field (a list, or a grid/transform/object) count frames carrying T, children
        /// 0, 1, … of an object named after the field, each set up by init.</summary>
        static void FrameList<T>(Component owner, string field, int count, Action<T, int> init = null) where T : Component
        {
            var f = FieldOf(owner, field);
            var holder = Child(owner.transform, field);
            var list = new List<T>();
            for (int i = 0; i < count; i++)
            {
                list.Add(Child(holder.transform, i.ToString()).AddComponent<T>());
                init?.Invoke(list[i], i);
            }
            if (f.FieldType == typeof(List<T>)) f.SetValue(owner, list);
            else SetObject(owner, field, holder);
        }
    }
}
