// The game screen's own contents (issue 8): the map panel's map tiles and tabs, the drop block's
// enemy heads, the sweep rows and the damage list, as the scene laid them out; the tooltip panel
// always shown; the boss-key cover; the panels that Esc closes.
using System.Collections.Generic;
using System.Reflection;
using SyviTec.UI;
using UnityEngine;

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
            // The boss-key cover holds its return button.
            RootSetup["GameInitailController"] = go =>
            {
                var cover = Child(go.transform, "GuaJi");
                var controller = go.GetComponent<SyviTec.GameInitailController>();
                SetField(controller, "GuaJi", cover);
                SetField(controller, "GuaJi_ReturnButton", Child(cover.transform, "GuaJi_ReturnButton"));
            };
            // Esc closes these two (the newest first).
            RootSetup["UIPanelSaoDangSetting"] = go => go.AddComponent<FrameWorkHelper.QuicklyExitUI>();
            // The four tabs: explore, drops, sweep, guardian beast.
            RootSetup["UIPanel_MapSetting"] = go =>
            {
                go.AddComponent<FrameWorkHelper.QuicklyExitUI>();
                var tabs = Child(go.transform, "Map_Type_MTF");
                for (int i = 0; i < 4; i++)
                    Child(tabs.transform, i.ToString()).AddComponent<UITypeChoose_MapSetting_PanelType>().mapSetting_PanelType = (MapSetting_PanelType)i;
                SetField(go.GetComponent<UIPanel_MapSetting>(), "Map_Type_MTF", tabs.transform);
            };
            // One head for each enemy kind: common, elite, boss.
            RootSetup["UIblockDrop"] = go =>
            {
                var heads = new List<UIFrame_EnemyHead>();
                for (int i = 0; i < 3; i++)
                {
                    var head = Child(go.transform, "UIFrame_EnemyHead" + i).AddComponent<UIFrame_EnemyHead>();
                    head.OrderIndex = i + 1;
                    heads.Add(head);
                }
                SetField(go.GetComponent<UIblockDrop>(), "UIFrame_EnemyHead", heads);
            };
        }

        static void SetField(object owner, string field, object value) =>
            owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
    }
}
