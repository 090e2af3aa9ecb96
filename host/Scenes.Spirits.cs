// The spirit panels, the lineup, formations, research and bestiary: the frames their scene held.
using System.Collections.Generic;
using System.Linq;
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
                Lay<UIFrame_SyviTecTypeChoose>(go, "uIFrame_SyviTecTypeChoosesList", 6, (f, i) =>
                {
                    f.Cur_Type = SyviTecTypeEnum.All + i;
                    UIEventListener.Get(f.gameObject).onClick = panel.ClickEvent;
                });
                // The equipment and property blocks (roots built before this one) lie in the panel; the skill block shows
                // the spirit's three skills. The gear slots lie ahead of the equipment block, so they are awake (their
                // right-click unequip set) before the block sets their left click to open its picker.
                Engine.FindPath("UIBlock_SyviTec_Equip/SyviTecEquip_MTF").transform.SetParent(go.transform, false);
                Nest(go, "UIBlock_SyviTec_Equip");
                Nest(go, "UIBlock_SyviTec_Property");
                Lay<UIFrame_Skill>(Place(go, "UIBlock_SyviTec_Skill"), "SkillGrid", 3);
            };
            // The unopened equipment-and-property panel names the same property block (one window of a type).
            RootSetup["UIPanel_SyviTec_EquipAndProperty"] = go =>
                Set(go.GetComponent<UIPanel_SyviTec_EquipAndProperty>(), "UIBlock_SyviTec_Property", Engine.FindPath("UIPanel_SyviTec/UIBlock_SyviTec_Property").GetComponent<UIBlock_SyviTec_Property>());
            // The spirit's eight gear slots (artifact, token, six gems) and a 16-cell picker page.
            var slots = new[] { (Prop_Type.LingQi, 1), (Prop_Type.LingPai, 1) }.Concat(Enumerable.Range(1, 6).Select(i => (Prop_Type.BaoShi, i))).ToArray();
            RootSetup["UIBlock_SyviTec_Equip"] = go =>
            {
                Lay<UIFrame_SyviTecEquip>(go, "SyviTecEquip_MTF", slots.Length, (f, i) => (f.Prop_Type, f.Index) = slots[i]);
                Place(go, "ShowCHooseEquip_GO", "CangKuObjectGrid", "PageLabel", "NextPage", "BackPage", "ExitButton");
            };
            Children["UIBlock_SyviTec_Equip.CangKuObjectGrid"] = (16, "SyviTec.UI.UIFrame_SyviTecEquip_Choose");
            // One row per stat, ATK to armour piercing.
            RootSetup["UIBlock_SyviTec_Property"] = go => Lay<UIFrame_PropertyShow_Humand>(go, "PropertGrid", 16, (f, i) => Set(f, "CurrentProperty", (PropertyTypeEnum)i));
            // Below the cap the level-up block shows its level buttons, at the cap its cap raise.
            RootSetup["UIBlock_SyviTec_LevelUp"] = go =>
            {
                Place(go, "Common_GO", "PropertyGrid", "Level_1", "Level_1_EXP", "Level_10", "Level_10_EXP", "Level_100", "Level_100_EXP");
                Place(go, "Max_Level_GO", "UIFrame_Object_MatCost", "PropertyGrid_MaxLevel", "LevelMaxLevel", "MaxOK", "MaxFalse");
            };
            // One frame per divine skill of the data (six).
            Children["UIBlock_ShenTong.Grid_MTF"] = (6, "SyviTec.UI.UIFrame_ShenTong");
            // The lineup's five positions: a back plate a dragged portrait is dropped on, and the draggable portrait
            // holding the spirit's picture, name and level.
            RootSetup["UIPanel_BuZhen"] = go => Lay<UIFrame_SyviTec_BuZhenFrame>(go, "uIFrame_SyviTec_BuZhenFramesList", 5, (f, i) =>
            {
                Child(f.transform, "Back").AddComponent<UIFrame_ZhenRongBack>();
                Place(f.gameObject, "LiHui_Link", "LiHui", "SyviTec_Name", "Lv").AddComponent<UIFrame_BuZhenLiHuiDrag>();
            });
            // A frame per formation (1–9); the info block shows the unlock part or the level-up/use part.
            RootSetup["UIPanel_ZhenFa"] = go =>
            {
                Lay<UIFrame_ZhenFaFrame>(go, "Frame_MTF", 9);
                // The info block (a UIRefreshMono) carries its timed refresher.
                var info = Place(go, "UIBlock_ZhenFaInfo");
                info.isPlaceholder = false;
                info.AddComponent<FrameWorkHelper.UIWindosRefreByTime>();
                Place(info, "UnLock", "JieSuoButton", "JieSuoRemand", "JieSuo_RedPoint");
                Place(info, "HadLock", "LevelUpRemand", "LevelUpButton", "ShangZhenButton", "HaveUpButton", "LevelUp_RedPoint", "ShangZhen_RedPoint");
            };
            // Research: a tab per kind, and a group of two tiles per kind (the research 1–8 of the data).
            RootSetup["UIPanelYanJiu"] = go =>
            {
                Lay<UIPanelYanJiuTypeChooseFrame>(go, "ChooseFrame_MTF", 4, (f, i) => f.UIPanelYanJiuType = (UIPanelYanJiuType)i);
                var groups = new List<Transform>();
                foreach (var kind in new[] { "Maker", "Asset", "Battle", "Other" })
                {
                    groups.Add(Place(go, kind).transform);
                    for (int j = 0; j < 2; j++) Child(groups[^1], j.ToString()).AddComponent<UIFrame_YanJiu>().Index = groups.Count * 2 - 1 + j;
                }
                Set(go.GetComponent<UIPanelYanJiu>(), "AllMTF", groups);
                Place(Place(go, "UIBlock_KeJiInfo"), "LevelUp_GO", "UIFrame_Object_MatCost", "LevelUp_Button", "LevelUp_Button_Auto", "RedPoint", "Auto_RedPoint");
            };
            // The bestiary: a cell per enemy of the data (six).
            Children["UIPanel_TuJian.Frame_MTF"] = (6, "SyviTec.UI.UIFrame_TuJian");
            // Ten lineup presets (the records the lineup keeps), five heads each.
            Children["UIBlock_MangerZhenRong.MTF"] = (10, "SyviTec.UI.UIFrame_SaveZhenRong");
            ListCounts["UIFrame_SaveZhenRong.uIFrame_SyviTecHead_SaveZhenRongsList"] = 5;
        }
    }
}
