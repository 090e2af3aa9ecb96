// What the arena, bounty, world boss, faction war, trial tower and endgame panels hold in the game
// screen.
using SyviTec.UI;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Battles()
        {
            // The competition window's tabs (arena, bounty, world boss) and each block's own tabs (ranking, rewards, record/boss).
            // The window holds its three blocks, and each block its own (ranking, rewards, record or boss).
            RootSetup["UIPanel_JingJi_Totally"] = go =>
            {
                Lay(go, "TypeChooseMTF", 3, (c, i) => c.AddComponent<UIFrame_TypeChoose_UIPanel_JingJi_Totally_Type>().CurType = (UIPanel_JingJi_Totally_Type)i);
                var arena = Nest(go, "UIBlockJingJi");
                foreach (var f in new[] { "UIBlock_JingJi_PaiHangBang", "UIBlock_JingJi_Reward", "UIBlock_JingJi_BattleRecord" }) Nest(arena, f);
                foreach (var block in new[] { Nest(go, "UIBlockXuanShang"), Nest(go, "UIBlock_WorldBossPanel") })
                    foreach (var f in new[] { "UIBlock_XuanShang_PaiHangBang", "UIBlock_XuanShang_Reward", "UIBlock_BossQingBao" }) Nest(block, f);
            };
            foreach (var block in new[] { "UIBlockJingJi", "UIBlockXuanShang", "UIBlock_WorldBossPanel" })
                RootSetup[block] = go => Lay(go, "TypeChooseMTF", 3, (c, i) => c.AddComponent<UIFrame_TypeChoose_UIBlock_JingJi>().Cur_Type = (UIBlockJingJi_BlockType)i);
            // Ten rows in each ranking, reward and record list; the world boss's four rewards for everyone.
            foreach (var list in new[] { "UIBlock_JingJi_PaiHangBang", "UIBlock_JingJi_Reward", "UIBlock_JingJi_BattleRecord", "UIBlock_XuanShang_PaiHang",
                "UIBlock_JingJi_XuanShang_Reward", "UIBlockWorldBoss_PaiHang", "UIBlock_JingJi_WorldBoss_Reward" })
                Children[list + ".MTF"] = (10, null);
            Children["UIBlock_WorldBossPanel.AllHumandReward_GO"] = (4, null);

            // Faction war: the 13 tiles of the map (indexes 1–13), a marker for each of the 30 fighters,
            // and the tile panel with room for the fighters on a tile.
            RootSetup["UIBlockPlayerMove"] = go =>
            {
                // The block takes its own children as the fighter markers, so the tile holder must not gain one.
                Lay(go, "MTF", 13, (c, i) => c.AddComponent<UIFrame_Location>().Location_Index = i + 1).isPlaceholder = false;
                for (int i = 0; i < 30; i++) Child(go.transform, "Fighter" + i).AddComponent<UIFrame_PlayerMoving>();
            };
            RootSetup["UIPanel_ZhenYing_Main"] = go => { Nest(go, "UIBlockChooseZhenYing"); Nest(go, "UIBlockPlayerMove"); };
            RootSetup["UIPanel_ZiYuan"] = go => Lay(Lay(go, "UIBlockShowZiYuan", 0), "Cha_MTF", 30);

            // Trial tower: the five spirits of a floor; endgame: the one boss of a stage.
            Children["UIPanel_ShiLian.ShiLian_MTF"] = (5, null);
            Children["UIPanel_ZhongJu.BoosLiHui_MTF"] = (1, null);
        }
    }
}
