// The home panel, the bag and the equipment panels: the slots and grids their scene held.
using SyviTec.UI;
using SyviTec.PropSystem;
using UI.FrameWork;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Home()
        {
            // One worn-equipment frame per slot, each set to its slot; 25 bag cells a page.
            RootSetup["UIPanel_EquipAndObject"] = go =>
                Lay<UIFrame_EquipShow>(go, "Equip_MTF", 10, (f, i) => f.CurrentFrameType = (EquipType)i);
            Children["UIPanel_EquipAndObject.CangKuObjectGrid"] = (25, "SyviTec.UI.UIFrame_Object_DragIcon");
            // The bag panel: tabs for the kinds its detail block (tokens, gems, artifacts) shows, and
            // that block inside the panel. (The kinds a tab can pick; All only on the forge's combine page.)
            var tabs = new[] { Prop_Type.All, Prop_Type.LingPai, Prop_Type.BaoShi, Prop_Type.LingQi };
            RootSetup["UIPanel_ObjectPanel"] = go =>
            {
                Lay<UIFrame_PropTypeChoose>(go, "TypeButtonList", 3, (f, i) => f.Cur_Type = tabs[i + 1], flat: true);
                Lay<UILabel_PropEffectShow>(Nest(go, "UIBlock_ObjectPanel_ShowProp"), "YuLing_PropertyGrid", 6);
            };
            Children["UIPanel_ObjectPanel.CangKuObjectGrid"] = (25, "SyviTec.UI.UIFrame_Object_PropPanel");
            // The guardian beast: what shows it locked, and what shows and levels it unlocked.
            foreach (var f in new[] { "ShengShouPic_Unload", "ShengShou_Name_Unload", "TipsLabel_Unload" }) Inside["UIBlock_ShengShou." + f] = "Unload";
            foreach (var f in new[] { "ShengShouPic", "ShengShouName", "Cur_LV", "Next_LV", "Pro_1_Name", "Pro_1_Cur", "Pro_1_Next", "Pro_2_Name", "Pro_2_Cur",
                "Pro_2_Next", "Pro_3_Name", "Pro_3_Cur", "Pro_3_Next", "RemandProp", "LevelBT", "LevelBT_Auto", "StopBT" }) Inside["UIBlock_ShengShou." + f] = "Load";
            // The player level-up popup: a row for each of the four bonuses a level gives.
            Children["UIPanel_LevelUp_Player.PropertyGrid_MaxLevel"] = (4, "SyviTec.UI.UILabel_PropEffectShow");
            Children["UIBlock_UseBaoXiang.Grid"] = (25, "SyviTec.UI.Object_Frame_Choose");

            // The breakthrough: three choices, a colour per grade, and the two filters of the
            // auto-reroll calling the panel back when they change.
            Children["UIPanel_LevelUp_TuPo.frame_Grid_MTF"] = (3, "SyviTec.UIFrame_TuPo");
            ListCounts["UIFrame_TuPo.Textcolors"] = 4;
            RootSetup["UIPanel_LevelUp_TuPo"] = go =>
            {
                var panel = go.GetComponent<UIPanel_LevelUp_TuPo>();
                Place(go, "ChoosePinZhi").GetComponent<UIPopupList>().onChange.Add(new EventDelegate(panel, "OnPopListChange"));
                Place(go, "ChooseProperty").GetComponent<UIPopupList>().onChange.Add(new EventDelegate(panel, "OnChoosePropertyChange"));
            };

            // The forge panel: its tab buttons under Button_MTF, the forge and furnace blocks inside the
            // forge page, and the smelt, combine, strengthen and divine-weapon pages inside the panel.
            RootSetup["UIPanel_MakeEquip"] = go =>
            {
                Place(go, "Button_MTF", "DuanZao_Button", "RongLian_Button", "HeCheng_Button", "QiangHua_Button", "ShenBing_Button");
                Nest(go, "UIBlock_LevelUp_QiLu", Place(go, "DuanZaoPanel", "UIBlock_MakeEquip").transform);
                foreach (var page in new[] { "UIBlock_RongLian", "UIPanel_HeCheng", "UIBlock_StrengthEquip", "UIPanelShenBing" })
                    Nest(go, page);
            };
            // The furnace's button of the prop-85 window, beside its AutoSanWei toggle.
            RootSetup["UIBlock_LevelUp_QiLu"] = go => Opener(go, "SanWeiZhenHuo", "UIBlockUseSanWeiZhenHuo");
            Children["UIBlock_RongLian.CangKuObjectGrid"] = (25, "SyviTec.UI.Object_Frame_Choose");
            RootSetup["UIBlock_AutoRongLian"] = go => Place(go, "ChoosePinZhi").GetComponent<UIPopupList>()
                .onChange.Add(new EventDelegate(go.GetComponent<UIBlock_AutoRongLian>(), "OnPopListChange"));
            RootSetup["UIPanel_HeCheng"] = go => Lay<UIFrame_PropTypeChoose>(go, "TypeButtonList", tabs.Length, (f, i) => f.Cur_Type = tabs[i], flat: true);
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
                    Lay<UITypeChoose_MapSetting_PanelType>(go, "Map_Type_MTF", 4, (f, i) => f.mapSetting_PanelType = (MapSetting_PanelType)i);
            };
        }
    }
}
