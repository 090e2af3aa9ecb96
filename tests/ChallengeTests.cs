// The arena, bounty, world boss, faction war, trial tower and endgame bosses, played from the host
// on a new game (issue 12).
using System.Linq;
using SyviTec;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.KeJinSystem;
using Xunit;

namespace Game.Tests
{
    public class ChallengeTests : Play
    {
        static GameRecorder GR => OverAllData_Controller.GameRecorder;
        static Character_NPC Hero => OverAllData_Controller.Cha_Dic[1];
        static BattleManagerCenter Battle => BattleManagerCenter.Instance;

        public ChallengeTests()
        {
            // The settings are global: read them from this test's own folder, not the last test's.
            FrameWorkHelper.PlayerSetting.PlayerSettingDataObject = null;
            Run("click UIpanelStart/NewGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton",
                "type UIPanel_NewGame_LoadPlayerName/UIInput Hero", "click UIPanel_NewGame_LoadPlayerName/SureButton", "wait 3");
        }

        /// <summary>The tip shown last, as the key of its text.</summary>
        static bool Tipped(string key) => Shown("UIOverAllTipsPanel")
            && Find("UIOverAllTipsPanel/Content").GetComponent<UILabel>().text == FrameWorkHelper.TextHelper.GetTureText(key);

        /// <summary>Gives the player's stats (which every spirit of the team carries) enough to win any fight here.</summary>
        static void Strong()
        {
            foreach (var p in new[] { PropertyTypeEnum.ATK, PropertyTypeEnum.DEF, PropertyTypeEnum.HP, PropertyTypeEnum.Speed })
                Hero.BattleData_Manager.ChangeProprtyValue(p, 1e40);
        }

        /// <summary>Waits until the map battle runs again (a challenge ends, and the next map battle starts 1 s later).</summary>
        void WaitForMap()
        {
            for (int i = 0; i < 200 && Battle._battleTargetType != BattleTargetType.Map; i++) Run("wait 1");
            Assert.Equal(BattleTargetType.Map, Battle._battleTargetType);
        }

        [Fact]
        public void ArenaChallengeSpendsATicketAndALossCostsScore()
        {
            GR.ChangeProp(89, 2);
            Run("click UIPanel_MainFunction/JingJi", "click UIBlockJingJi/TiaoZhan");
            Assert.Equal(1, GR.GetPropNums(89));
            Assert.Equal(BattleTargetType.JingJi, Battle._battleTargetType);
            var rival = Battle.NPC_Target;
            int rivalScore = rival.JingJiJiFen;
            WaitForMap();
            var record = GR.jingJiManager.jingJIBattleRecordsList.Single();
            Assert.False(record.Win);
            Assert.Equal(950 - record.JiFenChange, Hero.JingJiJiFen);
            Assert.Equal(rivalScore + record.JiFenChange, rival.JingJiJiFen);
            Assert.True(Shown("UIPanel_LoseBattle"));
            Run("click UIPanel_MainFunction/JingJi", "click UIBlockJingJi/TypeChooseMTF/2");
            Assert.Equal("Hero", Find("UIBlock_JingJi_BattleRecord/MTF/0/Player_2_Name").GetComponent<UILabel>().text);
        }

        [Fact]
        public void AutoChallengeWinsOnWhileTicketsLast()
        {
            Strong();
            GR.ChangeProp(89, 2);
            Run("click UIPanel_MainFunction/JingJi", "click UIBlockJingJi/AutoTiaoZhan", "click UIBlockJingJi/TiaoZhan");
            Assert.True(OverAllData_Controller.PlayerSetting_OnGame.AutoTiaoZhan);
            WaitForMap();
            var records = GR.jingJiManager.jingJIBattleRecordsList;
            Assert.Equal(2, records.Count);
            Assert.All(records, r => Assert.True(r.Win));
            Assert.Equal(950 + records.Sum(r => r.JiFenChange), Hero.JingJiJiFen);
            Assert.Equal(0, GR.GetPropNums(89));
            Assert.True(Shown("UIPanel_WinBattle"));
        }

        [Fact]
        public void ArenaNeedsATicketAndNoOtherChallengeRunning()
        {
            Run("click UIPanel_MainFunction/JingJi", "click UIBlockJingJi/TiaoZhan");
            Assert.Contains("竞技令", Find("UIOverAllTipsPanel/Content").GetComponent<UILabel>().text); // the buy flow: no money for one
            Assert.Equal(BattleTargetType.Map, Battle._battleTargetType);

            GR.ChangeProp(89, 1);
            GR.ChangeProp(90, 1);
            Run("click UIPanel_JingJi_Totally/TypeChooseMTF/1", "click UIBlockXuanShang/TiaoZhan",
                "click UIPanel_MainFunction/JingJi", "click UIBlockJingJi/TiaoZhan");
            Assert.Equal(BattleTargetType.XuanShang, Battle._battleTargetType);
            Assert.True(Tipped("Tips_34"));
            Assert.Equal(1, GR.GetPropNums(89));
        }
    }
}
