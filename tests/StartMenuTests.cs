/*
 * Drives the start menu through scripted UI commands and checks the resulting scene, in-memory
 * game state and files under SaveDir. It covers new games, loading, deleting, settings, the
 * clear-point shop, auto-save and backups, cash-out and quit. Each test uses the Run helper from
 * Play, whose strings click, type, select or wait on UI paths. Most tests begin with NewGame so
 * that slot 1 holds the player. PS and GR read static state held by OverAllData_Controller, so
 * assertions see whatever the last scene change left there.
 */
using System.Collections.Generic;
using System.IO;
using FrameWorkHelper;
using Host;
using SyviTec;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start menu and the saves: new game, load, delete, settings, clear-point shop,
    /// quit, auto-save and backups, cash-out, save and return.</summary>
    public class StartMenuTests : Play
    {
        /// <summary>
        /// Both are expression-bodied, so each access returns what OverAllData_Controller holds at
        /// that moment, not a copy taken earlier.
        /// </summary>
        static PlayerSettingData PS => OverAllData_Controller.PlayerSetting_OnGame;
        static GameRecorder GR => OverAllData_Controller.GameRecorder;

        void NewGame(string name)
        {
            // Always picks the first row of the save list, which the tests then expect as save
            // index 1; the three-second wait follows the confirm click before any assertion runs.
            Run("click UIpanelStart/NewGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton",
                "type UIPanel_NewGame_LoadPlayerName/UIInput " + name, "click UIPanel_NewGame_LoadPlayerName/SureButton", "wait 3");
        }

        /// <summary>Setting → return to the menu → confirm.</summary>
        void SaveAndReturn()
        {
            Run("click UIPanel_TopAssetPanel/XitongBUtton", "click UIPanel_Setting/ReturnMainScenes",
                "click UIOverAllAttentionPanel/SureButton", "wait 3");
        }

        /// <summary>
        /// Slots are numbered from 1 on disk while UI rows start at 0, so row 0 maps to Save_1;
        /// only the SaveInfo.Save file counts as saved, not the folder alone.
        /// </summary>
        bool SlotSaved(int index) => File.Exists(Path.Combine(SaveDir, "Save_" + index, "SaveInfo.Save"));

        static string Text(string path) => Find(path).GetComponent<UILabel>().text;

        [Fact]
        public void AnEmptyNameStartsTheGameAsPlayer()
        {
            // An empty name is accepted and replaced by the default name checked below.
            NewGame("");
            Assert.Equal("MainScene", Engine.ActiveScene);
            Assert.Equal("Player", OverAllData_Controller.Cha_Dic[1].StringName);
            Assert.Equal(1, OverAllData_Controller.SaveIndex);
        }

        [Fact]
        public void SaveAndReturnThenLoadKeepsNameLevelPropsAndMapProgress()
        {
            NewGame("Hero");
            GR.ChangeProp(3, 7);
            GR.CurYuLingShiLv = 4;
            var map = OverAllData_Controller.GetMapRecorder(1);
            map.CurRound = 6;
            map.MaxRound = 5;
            var zhanLi = Text("UIPanel_TopAssetPanel/ZhanLi");
            SaveAndReturn();
            Assert.Equal("ZhuJieMian", Engine.ActiveScene);
            Assert.True(SlotSaved(1));
            // Clearing the character table means the later name check can only pass if loading
            // rebuilds it from the saved slot.
            OverAllData_Controller.Cha_Dic = null;

            Run("click UIpanelStart/LoadGame");
            // Row 0 shows slot one's label, a power text with a fixed prefix and a time matching
            // year/month/day-hour:minute; the delete button stays hidden in the load view.
            Assert.Equal("存档一", Text("UIPanelSaveLoad/SaveLoad_MTF/0/CunDan_Index"));
            Assert.StartsWith("战力：", Text("UIPanelSaveLoad/SaveLoad_MTF/0/ZhanLi"));
            Assert.Matches(@"^\d{4}/\d+/\d+-\d\d:\d\d$", Text("UIPanelSaveLoad/SaveLoad_MTF/0/Time_record"));
            Assert.False(Shown("UIPanelSaveLoad/SaveLoad_MTF/0/DelectButton"));
            Run("click UIPanelSaveLoad/SaveLoad_MTF/0/LoadGameButton", "wait 1");
            Assert.Equal("MainScene", Engine.ActiveScene);
            Assert.Equal(EnterGameType.Load, OverAllData_Controller.EnterGameType);
            Assert.Equal("Hero", OverAllData_Controller.Cha_Dic[1].StringName);
            Assert.Equal(4, GR.CurYuLingShiLv);
            Assert.Equal(zhanLi, Text("UIPanel_TopAssetPanel/ZhanLi"));
            Assert.Equal(7, (int)GR.GetPropNums(3));
            // MaxRound is compared as a long, hence 5L; both rounds are read through fresh
            // GetMapRecorder calls after the load.
            Assert.Equal((6, 5L), (OverAllData_Controller.GetMapRecorder(1).CurRound, OverAllData_Controller.GetMapRecorder(1).MaxRound));
        }

        [Fact]
        public void AutoSaveEveryMinuteAndTheHourlyBackupLoadsIntoThePlayersSlot()
        {
            NewGame("Hero");
            // Nothing is written after 55 seconds, but slot 1 exists after 60; the further 3545
            // seconds bring the total to 3605, by which time backup slot 11 exists and the auto
            // index has moved on to 12.
            Run("wait 55");
            Assert.False(SlotSaved(1));
            Run("wait 5");
            Assert.True(SlotSaved(1));
            Run("wait 3545");
            Assert.True(SlotSaved(11));
            Assert.Equal(12, GR.SaveIndex_Auto);
            SaveAndReturn();
            // Removing the player's own slot leaves the backup as the only copy of this game to
            // load.
            Directory.Delete(Path.Combine(SaveDir, "Save_1"), true);

            Run("click UIpanelStart/LoadGame", "click UIPanelSaveLoad/OpenBeiYong");
            // The backup list shows the button back to the player list, and only the first backup
            // row has a load button.
            Assert.True(Shown("UIPanelSaveLoad/OpenWanJia"));
            Assert.Equal("备用存档一", Text("UIPanelSaveLoad/BeYongGrid/0/CunDan_Index"));
            Assert.False(Shown("UIPanelSaveLoad/BeYongGrid/1/LoadGameButton"));
            Run("click UIPanelSaveLoad/BeYongGrid/0/LoadGameButton", "wait 1");
            Assert.Equal("Hero", OverAllData_Controller.Cha_Dic[1].StringName);
            // Loading a backup puts the game into the player's slot 1, so the next minute's
            // auto-save recreates Save_1.
            Assert.Equal(1, OverAllData_Controller.SaveIndex);
            Run("wait 61");
            Assert.True(SlotSaved(1));
        }

        [Fact]
        public void DeletingASaveAsksFirstAndEmptiesTheSlot()
        {
            NewGame("Hero");
            SaveAndReturn();
            // The first confirmation is cancelled with ExitButton to show that nothing is removed
            // until SureButton is clicked.
            Run("click UIpanelStart/NewGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/DelectButton");
            Assert.Equal("确定删除这个存档吗？", Text("UIOverAllAttentionPanel/Content"));
            Run("click UIOverAllAttentionPanel/ExitButton");
            Assert.True(SlotSaved(1));
            Run("click UIPanelSaveLoad/SaveLoad_MTF/0/DelectButton", "click UIOverAllAttentionPanel/SureButton");
            Assert.False(Directory.Exists(Path.Combine(SaveDir, "Save_1")));
            // Deleting removes the whole Save_1 folder and the row falls back to offering a new
            // game.
            Assert.True(Shown("UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton"));
        }

        [Fact]
        public void MenuSettingsAreWrittenAndReadBackOnTheNextStart()
        {
            // Every option is changed from the start menu: two volume sliders, four check boxes,
            // the ChuangKou window mode, the R1280 resolution and the FanTi language.
            Run("click UIpanelStart/Setting", "select UIPanel_Setting/BGM 0.8", "select UIPanel_Setting/BattleYinXiao 0.6",
                "click UIPanel_Setting/UI_CheckBox_HouHuiYao", "click UIPanel_Setting/UI_CheckBox_ESC",
                "click UIPanel_Setting/UI_CheckBox_NoTips", "click UIPanel_Setting/AutoChangeEquip",
                "click UIPanel_Setting/ChuangKou", "click UIPanel_Setting/R1280", "click UIPanel_Setting/FanTi", "wait 1");
            // Screen and text changes take effect at once, before any restart.
            Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
            Assert.Equal("確定", TextHelper.GetTureText("Sure"));

            // Screen and the settings object are reset first, so the values checked after the new
            // Player starts can only come from PlayerSettingData.Setting on disk.
            Screen.SetResolution(1920, 1080, true);
            PlayerSetting.PlayerSettingDataObject = new PlayerSettingData(); // a new start forgets what this one held
            var again = new Player(SaveDir, 1, Output.Add);
            again.Frames(3);
            // Each clicked check box turns its flag on; SaveAuto, never clicked here, is expected
            // on as well.
            Assert.True(PS.HouHuiYao && PS.LaoBanJian && PS.DonShowTips && PS.AutoRefreProp && PS.SaveAuto);
            Assert.Equal(LanguageSetting.繁体中文, PS.Currentlanguage);
            Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
            Assert.Equal(0.8f, SoundPlayerManager.BGMVolume);
            Assert.Equal(0.6f, SoundPlayerManager.BattleSound);
            Run("click UIpanelStart/Setting");
            Assert.True(Shown("UIPanel_Setting/UI_CheckBox_NoTips/TrueShow_GO"));
            // The return button used by SaveAndReturn is hidden when settings are opened from the
            // start menu.
            Assert.False(Shown("UIPanel_Setting/ReturnMainScenes"));
            Run("click UIPanel_Setting/JianTi", "click UIPanel_Setting/QuanPing", "wait 1");
            Assert.Equal("确定", TextHelper.GetTureText("Sure"));
            Assert.True(Screen.fullScreen);
        }

        [Fact]
        public void TurningAutoSaveOffInTheGameStopsTheMinuteSave()
        {
            NewGame("Hero");
            Run("click UIPanel_TopAssetPanel/XitongBUtton");
            // Opened in the game, the settings panel offers the JieSuan button used by the
            // cash-out test.
            Assert.True(Shown("UIPanel_Setting/JieSuan"));
            // Unchecking the one-minute box turns SaveAuto off; after 65 seconds slot 1 still has
            // no save.
            Run("click UIPanel_Setting/UI_CheckBox_SaveFor_1_Min", "wait 65");
            Assert.False(PS.SaveAuto);
            // The exact substring relies on the settings file being written without spaces around
            // the colon.
            Assert.Contains("\"SaveAuto\":false", File.ReadAllText(Path.Combine(SaveDir, "PlayerSettingData.Setting")));
            Assert.False(SlotSaved(1));
        }

        [Fact]
        public void ClearPointsBuyRewardsOnceThatApplyOnceAtTheNextGameStart()
        {
            // 35 points less two purchases leaves 5, so rows 0 and 2 cost 30 together; they are
            // stored as 1 and 3, one above their grid row, and row 1 then shows UnEnough instead
            // of a buy button.
            PS.TongGuanDianShu = 35;
            Run("click UIpanelStart/TongGuanPoint");
            Assert.Equal("35", Text("UIPanel_BuyTongGuan/Point"));
            Run("click UIPanel_BuyTongGuan/Grid/0/BuyButton", "click UIPanel_BuyTongGuan/Grid/2/BuyButton");
            Assert.Equal(5, PS.TongGuanDianShu);
            Assert.Equal(new List<int> { 1, 3 }, PS.BuyTongGuanIndex);
            Assert.True(Shown("UIPanel_BuyTongGuan/Grid/0/HaveBuy"));
            Assert.True(Shown("UIPanel_BuyTongGuan/Grid/1/UnEnough"));
            Assert.False(Shown("UIPanel_BuyTongGuan/Grid/1/BuyButton"));
            // The exact substring also fixes the order of the two fields in the saved file.
            Assert.Contains("\"TongGuanDianShu\":5,\"_buyTongGuanIndex\":[1,3]", File.ReadAllText(Path.Combine(SaveDir, "PlayerSettingData.Setting")));

            NewGame("Hero");
            // The bought rewards reach the new game's recorder, and after a save and load prop 95
            // is still 1000, so they are not added a second time.
            Assert.Equal(1000, (int)GR.GetPropNums(95));
            Assert.Equal(new List<int> { 1, 3 }, GR._buyTongGuanIndex);
            SaveAndReturn();
            Run("click UIpanelStart/LoadGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/LoadGameButton", "wait 1");
            Assert.Equal(1000, (int)GR.GetPropNums(95));
        }

        [Fact]
        public void CashingOutAddsThePointsDeletesTheSlotAndReturnsToTheMenu()
        {
            NewGame("Hero");
            // The one-minute auto-save makes Save_1 exist, so its removal by cash-out can be
            // checked.
            Run("wait 60");
            Assert.True(SlotSaved(1));
            Run("click UIPanel_TopAssetPanel/XitongBUtton", "click UIPanel_Setting/JieSuan");
            Assert.Equal("英灵数量×1", Text("UIPanel_JieSuan/Grid/13/Jifen_Name"));
            // The total label is split on an ASCII colon and the part after it parsed, so a label
            // such as "X:120" yields 120.
            long total = long.Parse(Text("UIPanel_JieSuan/HeJi").Split(':')[1]);
            Assert.True(total > 0);
            Run("click UIPanel_JieSuan/JieSuanButton", "click UIOverAllAttentionPanel/SureButton", "wait 3");
            Assert.Equal("ZhuJieMian", Engine.ActiveScene);
            // The total becomes the clear-point balance, is written to the settings file, and the
            // slot folder is gone.
            Assert.Equal(total, PS.TongGuanDianShu);
            Assert.Contains("\"TongGuanDianShu\":" + total, File.ReadAllText(Path.Combine(SaveDir, "PlayerSettingData.Setting")));
            Assert.False(Directory.Exists(Path.Combine(SaveDir, "Save_1")));
        }

        [Fact]
        public void ExitGameQuits()
        {
            Run("click UIpanelStart/ExitGame");
            // The exit button is checked through the Player.Quit flag.
            Assert.True(Player.Quit);
        }
    }
}
