// The game screen's own contents: the map panel's map tiles and tabs, the drop block's
// enemy heads, the sweep rows and the damage list, as the scene laid them out; the tooltip panel
// always shown; the boss-key cover; the panels that Esc closes.
using SyviTec.UI;

namespace Host
{
    public static partial class Scenes
    {
        static partial void GameScreen()
        {
            Children["UIPanel_MapSetting.MapGrid"] = (2, null);
            Children["UIBlock_SaoDang.SaoDangFrame_MTF"] = (5, null);
            Children["UIBlock_SaoDang.ObjectFrame_MTF"] = (12, null);
            Children["UIPanelSaoDangSetting.SaoDangFrame_MTF"] = (5, null);
            Children["UIPanel_DamageTongJi.MTF"] = (5, null);
            // The tooltip panel stays shown; its frames come and go.
            ShownAtStart.Add("UIShowInfoPanel");
            // The bond tooltip: a row for each of the two tiers every bond has.
            ListCounts["UIShowInfoPanel.uIFrame_JiBanInfoFramesList"] = 2;
            Inside["UIShowInfoPanel.uIFrame_JiBanInfoFramesList"] = "JiBan_Frame";
            // The boss-key cover holds its return button.
            RootSetup["GameInitailController"] = go => Place(go, "GuaJi", "GuaJi_ReturnButton");
            // Esc closes these two (the newest first).
            RootSetup["UIPanelSaoDangSetting"] = go => go.AddComponent<FrameWorkHelper.QuicklyExitUI>();
            // The four tabs: explore, drops, sweep, guardian beast.
            RootSetup["UIPanel_MapSetting"] = go =>
            {
                go.AddComponent<FrameWorkHelper.QuicklyExitUI>();
                Lay<UITypeChoose_MapSetting_PanelType>(go, "Map_Type_MTF", 4, (f, i) => f.mapSetting_PanelType = (MapSetting_PanelType)i);
            };
            // The main function bar's button of the player tools.
            RootSetup["UIPanel_MainFunction"] = go => Opener(go, "WanJiaGongJu", "UIPanelWanJiaGongJu");
            // One head for each enemy kind: common, elite, boss.
            RootSetup["UIblockDrop"] = go => Lay<UIFrame_EnemyHead>(go, "UIFrame_EnemyHead", 3, (head, i) => head.OrderIndex = i + 1, flat: true);
        }
    }
}
