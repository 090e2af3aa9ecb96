/*
 * Tests game-screen behaviour around the battle: timers, map search, sweeping, auto-equip and
 * smelting, achievements, keys and displays. Each test starts from its own new game, which the
 * constructor runs on top of Play's fresh player. The tests drive the host with Run commands such
 * as click, key, hold, hover, drag and wait. They then read state straight from
 * OverAllData_Controller's recorders and player settings, or from label text and active flags in
 * the scene. Waits advance game time so that timers and automatic actions can fire. Several tests
 * set recorder fields directly to skip long setups.
 */
using System.Linq;
using FrameWorkHelper;
using SyviTec;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>What runs on the game screen around the battle: timers, sweep, auto-equip, keys, displays.</summary>
    public class GameScreenTests : Play
    {
        /// <summary>
        /// These shorthands are expression-bodied, so each use reads the controller again and
        /// follows the game that the current test's constructor loaded.
        /// </summary>
        static GameRecorder GR => OverAllData_Controller.GameRecorder;
        static PlayerSettingData PS => OverAllData_Controller.PlayerSetting_OnGame;
        static MapRecorder Map(int id) => OverAllData_Controller.GetMapRecorder(id);
        static string Text(string path) => Find(path).GetComponent<UILabel>().text;

        /// <summary>
        /// xUnit builds a new instance for every test, so this Run call gives each test its own new
        /// game, after the base constructor has set up the player and the output capture.
        /// </summary>
        public GameScreenTests() => Run(BattleTests.NewGame);

        [Fact]
        public void TheGlobalTimerGrowsRivalsRefreshesTheLotteryAndEndsDoubleSpeed()
        {
            var rival = OverAllData_Controller.Cha_Dic[2];
            var atk = rival.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK);
            // The lottery refresh timer is set one short of Remand_Refre_Time * 60, so the
            // two-second wait crosses the refresh once and Cur_JiangChiIndex is expected to be 2.
            GR.TimerCul_RefreshChouJiang = GameRecorder.Remand_Refre_Time * 60 - 1;
            // One unit of double-speed time is left with timeScale at 2: the speed still holds
            // after 2 s, and by the end of the 60 s wait the counter is 0 and timeScale is back to
            // 1.
            GR.DoubleBattleSpeed_Time_Totaly = 1;
            Time.timeScale = 2;
            Run("wait 2");
            Assert.Equal(2, GR.Cur_JiangChiIndex);
            Assert.Equal(2f, Time.timeScale);
            Run("wait 60");
            // Rival 2's ATK was sampled before any waiting, so this checks that the global timer
            // strengthened the rival during that minute.
            Assert.True(rival.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK) > atk);
            Assert.Equal(0, GR.DoubleBattleSpeed_Time_Totaly);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void ThePickedMapIsExploredAndItsDropsShown()
        {
            // In a new game, grid entry 1 is locked: the lock shows and the search button stays
            // hidden.
            Run("click UIPanel_MainFunction/Map", "click UIPanel_MapSetting/MapGrid/1");
            Assert.Equal("黑山妖林", Text("UIblock_Search/Map_Name"));
            Assert.True(Shown("UIblock_Search/lOCK"));
            Assert.False(Shown("UIblock_Search/Search_Button"));

            // Opening map 2 in its recorder is what unlocks grid entry 1, so that entry stands for
            // map id 2 in the assertions below.
            Map(2).Open = true;
            Run("click UIPanel_MapSetting/MapGrid/1", "click UIblock_Search/Search_Button");
            // Searching moves the player's lineup to map 2, and every enemy then in the current
            // battle must have preset 4.
            Assert.Equal(2, OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.MapIndex);
            Assert.True(Shown("UIblock_Search/Searching"));
            var battle = MonoSingleton<BattleManagerCenter>.Instance;
            Assert.All(battle.battle_Characters_CurBattle.Where(c => c.Cur_BattleType == Character_BattleType.Enemy),
                c => Assert.Equal(4, ((Character_Enemy)c.Cur_Character).PresetID));

            // Drops of map 2's boss, as rates in per cent.
            Run("click UIPanel_MapSetting/Map_Type_MTF/1", "click UIblockDrop/UIFrame_EnemyHead2");
            var rows = Find("UIblockDrop/Drop_Grid").GetComponentsInChildren<SyviTec.UI.UIFrame_DropPercent>();
            Assert.Equal(3, rows.Length);
            Assert.Equal("30%", rows[0].transform.Find("Percent").GetComponent<UILabel>().text);
        }

        [Fact]
        public void ASweepTeamGathersLootThatIsCollectedOneAllOrAutomatically()
        {
            // Map 1's sweep slot refuses before SaoDangOpen is set: a tip appears and the sweep
            // setting panel never opens.
            Run("click UIPanel_MainFunction/Map", "click UIPanel_MapSetting/Map_Type_MTF/2",
                "click UIBlock_SaoDang/SaoDangFrame_MTF/0/Add_Icon");
            Assert.Equal("该地图尚未开启扫荡", Text("UIOverAllTipsPanel/Content"));
            Assert.False(Shown("UIPanelSaoDangSetting"));

            // Three seconds after the flag is set, the main screen's map red point has picked it
            // up; the next clicks put one spirit head into map 1's sweep team.
            Map(1).SaoDangOpen = true;
            Run("wait 3");
            Assert.True(Shown("UIPanel_MainFunction/Map_RedPoint"));
            Run("click UIBlock_SaoDang/SaoDangFrame_MTF/0/Add_Icon", "click UIPanelSaoDangSetting/SyviTec_Gird/UIFrame_SyviTecHead(Clone)");
            Assert.Single(Map(1).SaoDangZhenRong);
            // Each 48 s of sweeping brings YuLi and, by chance, items.
            Run("key Escape");
            // Item drops are by chance, so the loop waits in 50 s steps, at most 20 times (1000
            // s), until two loot entries exist. Entry 0 is expected to be prop 4, the kind that
            // raises YuLi when collected below.
            for (int i = 0; i < 20 && Map(1).SaoDangGetProp.Count < 2; i++) Run("wait 50");
            // Escape closed the sweep view, so the map tab is opened again before any loot frame
            // is clicked.
            Run("click UIPanel_MapSetting/Map_Type_MTF/2");
            Assert.True(Map(1).SaoDangGetProp.Count >= 2);
            Assert.Equal(4, Map(1).SaoDangGetProp[0].PropID);

            var yuLi = GR.GetAssetValue(AssetType.YuLi);
            // Collecting frame 0 alone removes every prop 4 entry and raises YuLi. AllGetButton
            // then empties the list and shows the get panel.
            Run("click UIBlock_SaoDang/ObjectFrame_MTF/0");
            Assert.True(GR.GetAssetValue(AssetType.YuLi) > yuLi);
            Assert.DoesNotContain(Map(1).SaoDangGetProp, p => p.PropID == 4);
            Run("click UIBlock_SaoDang/AllGetButton");
            Assert.Empty(Map(1).SaoDangGetProp);
            Assert.True(Shown("UIPanel_ShowGetProp"));

            // With auto-collect switched on, 70 s of sweeping must leave the loot list empty, with
            // YuLi still above the value read before the first collection.
            Run("click UIBlock_SaoDang/AutoGetSaoDang", "wait 70");
            Assert.True(PS.AutoGetSaoDangProp);
            Assert.Empty(Map(1).SaoDangGetProp);
            Assert.True(GR.GetAssetValue(AssetType.YuLi) > yuLi);
        }

        [Fact]
        public void TheBestGearIsWornAndTheRestSmeltedByTheThresholds()
        {
            var player = OverAllData_Controller.Cha_Dic[1];
            // Six FinishLianQi calls are expected to put exactly six equipment records in the bag;
            // their IDs are kept to check which ones get worn.
            for (int i = 0; i < 6; i++) player.EquipManager.FinishLianQi(player);
            var gear = GR.propRecordersList.Where(p => OverAllData_Controller.GetProp(p.PropID).Prop_Type == Prop_Type.Equi).Select(p => p.PropID).ToList();
            Assert.Equal(6, gear.Count);
            // Auto-equip is switched on from the settings panel; after 70 s at least one of the
            // six must be in its own slot.
            Run("click UIPanel_TopAssetPanel/XitongBUtton", "click UIPanel_Setting/AutoChangeEquip", "wait 70");
            var worn = gear.Where(id => player.EquipManager.GetEquip(OverAllData_Controller.GetProp<Prop_Equipment>(id).EquipType) == id).ToList();
            Assert.NotEmpty(worn);

            // With auto-smelting and a lower-level threshold of 100000, every piece left in the
            // bag is smelted. No equipment record remains, prop 5's count grows, and the pieces
            // worn earlier stay worn.
            PS.AutoRongLian = true;
            PS.OpenAutoRongLian_LowerLevel = true;
            PS.LowerLevel = 100000;
            var stones = GR.GetPropNums(5);
            Run("wait 70");
            Assert.DoesNotContain(GR.propRecordersList, p => OverAllData_Controller.GetProp(p.PropID)?.Prop_Type == Prop_Type.Equi);
            Assert.True(GR.GetPropNums(5) > stones);
            Assert.All(worn, id => Assert.Equal(id, player.EquipManager.GetEquip(OverAllData_Controller.GetProp<Prop_Equipment>(id).EquipType)));
        }

        [Fact]
        public void TheGamesAchievementChecksUnlockThroughSteam()
        {
            // Output collects both Debug output and the host's output, so Assert.Single also
            // proves that no unlock line appears twice.
            Assert.Single(Output, l => l == "Steam: achievement AC1"); // the start, once though both scenes check it
            // Setting VIP level 10 directly, then waiting 70 s, lets the periodic checks unlock
            // AC30 exactly once.
            GR.VIPLv = 10;
            Run("wait 70");
            Assert.Single(Output, l => l == "Steam: achievement AC30");
        }

        [Fact]
        public void BossKeyEscapeAndCtrlActOnTheGameScreen()
        {
            // Tab does nothing until the ESC checkbox in settings is ticked. After that, Tab shows
            // the idle screen and shrinks the window width from 1920 to 192, and the return button
            // restores both.
            Run("key Tab");
            Assert.False(Shown("GameInitailController/GuaJi"));
            Run("click UIPanel_TopAssetPanel/XitongBUtton", "click UIPanel_Setting/UI_CheckBox_ESC", "key Tab", "wait 0.1");
            Assert.True(Shown("GameInitailController/GuaJi"));
            Assert.Equal(192, Screen.width);
            Run("click GameInitailController/GuaJi/GuaJi_ReturnButton", "wait 0.1");
            Assert.False(Shown("GameInitailController/GuaJi"));
            Assert.Equal(1920, Screen.width);

            // Esc closes the newest of the panels that answer to it.
            Map(1).SaoDangOpen = true;
            // The sweep settings panel is opened over map settings, so the first Escape closes
            // only the newer panel and the second closes map settings.
            Run("click UIPanel_MainFunction/Map", "click UIPanel_MapSetting/Map_Type_MTF/2",
                "click UIBlock_SaoDang/SaoDangFrame_MTF/0/Add_Icon", "key Escape");
            Assert.False(Shown("UIPanelSaoDangSetting"));
            Assert.True(Shown("UIPanel_MapSetting"));
            Run("key Escape");
            Assert.False(Shown("UIPanel_MapSetting"));

            // Ctrl with the level-up button levels as far as the experience goes.
            GR.ChangeProp(87, 1000);
            Run("hold LeftControl", "click UIPanel_TopAssetPanel/ShengJi", "release LeftControl");
            Assert.True(GR.CurYuLingShiLv > 2);
        }

        [Fact]
        public void ThePassiveDisplaysFollowTheBattle()
        {
            // The talk panel is up at the start; after a second, two Mouse0 presses dismiss it.
            Assert.True(Shown("UIPanel_Talk"));
            Run("wait 1", "key Mouse0", "key Mouse0", "wait 0.5");
            Assert.False(Shown("UIPanel_Talk"));
            Assert.StartsWith("第1关", Text("UIPanel_BattleInfo/GuanKa"));
            // A new game's first stage shows the HP label ending in /2730, and the combat-power
            // label is filled.
            Assert.EndsWith("/2730", Text("UIPanel_BattleInfo/Hp"));
            Assert.NotEqual("", Text("UIPanel_TopAssetPanel/ZhanLi"));
            Run("wait 3");
            // After three more seconds of fighting, damage-stats row 0 shows a share ending in
            // "%)", and row 1 is not active.
            Assert.EndsWith("%)", Text("UIPanel_DamageTongJi/MTF/0/DamageValue"));
            Assert.False(Shown("UIPanel_DamageTongJi/MTF/1"));
            // 100 of prop 87 pays for one plain level-up, after which the combat-power popup shows
            // a gain that starts with +.
            GR.ChangeProp(87, 100);
            Run("click UIPanel_TopAssetPanel/ShengJi", "wait 0.5");
            Assert.StartsWith("+", Text("UIPanel_ZhanLi/UILabel_AddZhanLi"));

            // A tooltip for a sweep loot item, gone with a click.
            Map(1).SaoDangOpen = true;
            // A hand-made loot record for prop 1 gives sweep frame 0 something to hover; the
            // tooltip must name prop 1, and Mouse0 hides it.
            Map(1).SaoDangGetProp.Add(new PropRecorder(1, 3));
            Run("click UIPanel_MainFunction/Map", "click UIPanel_MapSetting/Map_Type_MTF/2",
                "hover UIBlock_SaoDang/ObjectFrame_MTF/0/uIEventTrigger", "wait 0.2");
            Assert.True(Shown("UIShowInfoPanel/Common_Frame"));
            Assert.Equal(OverAllData_Controller.GetProp(1).PropName, Text("UIShowInfoPanel/Common_Name"));
            Run("key Mouse0");
            Assert.False(Shown("UIShowInfoPanel/Common_Frame"));
        }

        [Fact]
        public void TheDebugKeysGrantPropsMoneyAndLevels()
        {
            var money = GR.GetAssetValue(AssetType.Money);
            var level = GR.CurYuLingShiLv;
            Run("key C", "key D", "key G");
            // Together the three keys must set prop 1 to exactly 500000000, add at least
            // 10000000000 money, and add exactly 100 levels.
            Assert.Equal(500000000, (long)GR.GetPropNums(1));
            Assert.True(GR.GetAssetValue(AssetType.Money) >= money + 10000000000);
            Assert.Equal(level + 100, GR.CurYuLingShiLv);
        }
    }
}
