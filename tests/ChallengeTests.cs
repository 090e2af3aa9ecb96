// The arena, bounty, world boss, faction war, trial tower and endgame bosses, played from the host
// on a new game.
using System.Linq;
using SyviTec;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.JingJiSystem;
using SyviTec.KeJinSystem;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each test plays from the new game the constructor makes, drives the UI through Run and reads
    /// results from the recorder, hero and battle manager. These static properties re-read the
    /// game's globals on every access, so they follow the current game.
    /// </summary>
    public class ChallengeTests : Play
    {
        static GameRecorder GR => OverAllData_Controller.GameRecorder;
        static Character_NPC Hero => OverAllData_Controller.Cha_Dic[1];
        static BattleManagerCenter Battle => BattleManagerCenter.Instance;

        public ChallengeTests()
        {
            // Starts a new game in save slot 0 named "Hero" and waits 3 seconds; the arena record
            // test expects this same name in its battle record.
            Run("click UIpanelStart/NewGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton",
                "type UIPanel_NewGame_LoadPlayerName/UIInput Hero", "click UIPanel_NewGame_LoadPlayerName/SureButton", "wait 3");
        }

        /// <summary>Whether the tips panel is shown with the text of this key.</summary>
        static bool Tipped(string key) => Shown("UIOverAllTipsPanel")
            && Find("UIOverAllTipsPanel/Content").GetComponent<UILabel>().text == FrameWorkHelper.TextHelper.GetTureText(key);

        /// <summary>Gives the player's stats (which every spirit of the team carries) enough to win any fight here.</summary>
        static void Strong()
        {
            // The change stays on the hero for the rest of the test, so tests that check a loss
            // fight once before calling this.
            foreach (var p in new[] { PropertyTypeEnum.ATK, PropertyTypeEnum.DEF, PropertyTypeEnum.HP, PropertyTypeEnum.Speed, PropertyTypeEnum.MingZhong })
                Hero.BattleData_Manager.ChangeProprtyValue(p, 1e40);
        }

        /// <summary>
        /// Only the first prop of a mail is read, as (prop id, count), which is all the payout
        /// assertions compare.
        /// </summary>
        static (int, long) Reward(SyviTec.YouJianSystem.YouJianData_Record mail) => (mail.Prop[0].PropID, mail.Prop[0].Nums);

        /// <summary>Waits until the map battle runs again (a challenge ends, and the next map battle starts 1 s later).</summary>
        void WaitForMap()
        {
            // The type is checked before each one-second wait, so this returns at once if the map
            // battle already runs, and gives up after 200 waits, when the assertion fails the
            // test.
            for (int i = 0; i < 200 && Battle._battleTargetType != BattleTargetType.Map; i++) Run("wait 1");
            Assert.Equal(BattleTargetType.Map, Battle._battleTargetType);
        }

        [Fact]
        public void ArenaChallengeSpendsATicketAndALossCostsScore()
        {
            GR.ChangeProp(89, 2);
            Run("click UIPanel_MainFunction/JingJi", "click UIPanel_JingJi_Totally/UIBlockJingJi/TiaoZhan");
            Assert.Equal(1, GR.GetPropNums(89));
            Assert.Equal(BattleTargetType.JingJi, Battle._battleTargetType);
            var rival = Battle.NPC_Target;
            int rivalScore = rival.JingJiJiFen;
            // The unraised hero loses; the single record's score change is taken from the hero's
            // 950 and given to the rival, and the lose panel stays up.
            WaitForMap();
            var record = GR.jingJiManager.jingJIBattleRecordsList.Single();
            Assert.False(record.Win);
            Assert.Equal(950 - record.JiFenChange, Hero.JingJiJiFen);
            Assert.Equal(rivalScore + record.JiFenChange, rival.JingJiJiFen);
            Assert.True(Shown("UIPanel_LoseBattle"));
            // Tab 2 of the arena panel lists battle records; the first row must show the name
            // typed in the constructor as Player_2.
            Run("click UIPanel_MainFunction/JingJi", "click UIPanel_JingJi_Totally/UIBlockJingJi/TypeChooseMTF/2");
            Assert.Equal("Hero", Find("UIPanel_JingJi_Totally/UIBlockJingJi/UIBlock_JingJi_BattleRecord/MTF/0/Player_2_Name").GetComponent<UILabel>().text);
            // The ranking pays out by mail on its timer: last of 30 gets the fallback reward.
            Assert.Equal(30, JingJiHelper.JingJi_GetRangeForCha(Hero));
            // Setting the timer to JingJiChang_Refre × 60 lets the next one-second wait pay the
            // ranking out; rank 30 gets 188 of prop 80.
            GR.JingJiChang_TimeCul = GameRecorder.JingJiChang_Refre * 60;
            Run("wait 1");
            Assert.Equal((80, 188L), Reward(GR.YouJianManager.YouJianList[0]));
        }

        [Fact]
        public void AutoChallengeWinsOnWhileTicketsLast()
        {
            Strong();
            GR.ChangeProp(89, 2);
            // With the auto toggle on and two tickets, two won fights must run back to back before
            // the map battle returns, spending both and raising the score from 950 by their summed
            // changes.
            Run("click UIPanel_MainFunction/JingJi", "click UIPanel_JingJi_Totally/UIBlockJingJi/AutoTiaoZhan", "click UIPanel_JingJi_Totally/UIBlockJingJi/TiaoZhan");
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
            // With no ticket the click starts no fight and the battle type stays Map.
            Run("click UIPanel_MainFunction/JingJi", "click UIPanel_JingJi_Totally/UIBlockJingJi/TiaoZhan");
            Assert.Contains("竞技令", Find("UIOverAllTipsPanel/Content").GetComponent<UILabel>().text); // the buy flow: no money for one
            Assert.Equal(BattleTargetType.Map, Battle._battleTargetType);

            GR.ChangeProp(89, 1);
            GR.ChangeProp(90, 1);
            // A bounty is started with its ticket (prop 90) before the arena is tried: the arena
            // is refused with Tips_34, the bounty keeps the battle type and the arena ticket stays
            // unspent.
            Run("click UIPanel_JingJi_Totally/TypeChooseMTF/1", "click UIPanel_JingJi_Totally/UIBlockXuanShang/TiaoZhan",
                "click UIPanel_MainFunction/JingJi", "click UIPanel_JingJi_Totally/UIBlockJingJi/TiaoZhan");
            Assert.Equal(BattleTargetType.XuanShang, Battle._battleTargetType);
            Assert.True(Tipped("Tips_34"));
            Assert.Equal(1, GR.GetPropNums(89));
        }

        [Fact]
        public void BountySpendsATicketAndTheBestDamageWinsTheRoundReward()
        {
            Strong();
            GR.ChangeProp(90, 1);
            // The bounty ticket is spent as the fight starts, and the damage dealt stays on the
            // hero, which puts it first in the ranking.
            Run("click UIPanel_MainFunction/JingJi", "click UIPanel_JingJi_Totally/TypeChooseMTF/1", "click UIPanel_JingJi_Totally/UIBlockXuanShang/TiaoZhan");
            Assert.Equal(0, GR.GetPropNums(90));
            Assert.Equal(BattleTargetType.XuanShang, Battle._battleTargetType);
            WaitForMap();
            Assert.True(Shown("UIPanel_WinBattle")); // the boss outlives the 15 rounds: a win by damage
            Assert.True(Hero.XuanShang_Damage > 1e40);
            Assert.Equal(1, JingJiHelper.XuanShang_GetRangeForCha(Hero));
            // The round ends on its timer: first place gets the first reward by mail and the next boss comes.
            GR.Time_RefreXuanShang = GR.Time_RefreXuanShang_Remand * 60;
            Run("wait 1");
            Assert.Equal((93, 3L), Reward(GR.YouJianManager.YouJianList[0]));
            // After the round both Index and BossIndex are 2 and the hero's damage is cleared.
            Assert.Equal((2, 2), (GR.xuanShangManage.Index, GR.xuanShangManage.BossIndex));
            Assert.Equal(0, Hero.XuanShang_Damage);
        }

        [Fact]
        public void WorldBossDamageStaysOnTheBossAndTheKillMovesToTheNext()
        {
            // Two world boss tickets (prop 91); the unraised first fight spends one and leaves the
            // boss's remaining HP at its full HP less the hero's damage, compared as doubles.
            GR.ChangeProp(91, 2);
            var boss = GR.worldBossManage;
            Run("click UIPanel_MainFunction/JingJi", "click UIPanel_JingJi_Totally/TypeChooseMTF/2", "click UIPanel_JingJi_Totally/UIBlock_WorldBossPanel/TiaoZhan");
            Assert.Equal(1, GR.GetPropNums(91));
            WaitForMap();
            Assert.True(Hero.World_Boss_Damage > 0);
            Assert.Equal((double)boss.HP - Hero.World_Boss_Damage, boss.RemandHP);

            Strong();
            // The raised second fight kills the boss, moving the manager to Index 2 and BossIndex
            // 6; the kill reward and the damage reward come as separate mails, told apart by Name
            // 5 and 3.
            Run("click UIPanel_MainFunction/JingJi", "click UIPanel_JingJi_Totally/TypeChooseMTF/2", "click UIPanel_JingJi_Totally/UIBlock_WorldBossPanel/TiaoZhan");
            WaitForMap();
            Assert.Equal((2, 6), (boss.Index, boss.BossIndex));
            Assert.Equal((1, 588L), Reward(GR.YouJianManager.YouJianList.Single(m => m.Name == 5))); // the kill: 388 + 200 × round 1
            Assert.Equal((95, 258L), Reward(GR.YouJianManager.YouJianList.Single(m => m.Name == 3))); // first in damage
        }

        [Fact]
        public void FactionWarPlayerJoinsASideMovesToATileAndBreaksIt()
        {
            Run("click UIPanel_MainFunction/ZhenYing");
            Assert.False(Shown("UIPanel_ZhenYing_Main")); // level 100 first
            // After key G the side can be chosen; choosing West needs the confirm in the attention
            // panel, and the wait lets the war open.
            Run("key G", "click UIPanel_MainFunction/ZhenYing", "click UIPanel_ZhenYing_Main/UIBlockChooseZhenYing/Choose_West", "click UIOverAllAttentionPanel/SureButton", "wait 1");
            var war = GR.GetZhengDouData();
            var me = war.GetCha(1);
            Assert.True(war.HasOpen);
            Assert.Equal((ZhenYing.West, ZhenYing.West), (war.PlayZhenYing, me.CurZhengYing)); // the side picked
            Assert.Contains(1, war.WestPlayer);
            Assert.False(Shown("UIPanel_ZhenYing_Main/UIBlockChooseZhenYing"));

            // The move grid's children count from 0 while tile numbers count from 1, hence tile -
            // 1.
            int tile = war.GetNeighbor(war.PlayZhenYing)[0];
            Run($"click UIPanel_ZhenYing_Main/UIBlockPlayerMove/MTF/{tile - 1}/QiZi");
            Assert.Equal("20000/20000", Find("UIPanel_ZiYuan/UIBlockShowZiYuan/HP").GetComponent<UILabel>().text);
            Run("click UIPanel_ZiYuan/UIBlockShowZiYuan/MoveButton", "wait 0.2"); // the map refreshes every 0.1 s
            Assert.Equal((PlayerState.Moving, tile), (me.PlayerState, me.TargetSeat));
            Assert.True(Find("UIPanel_ZhenYing_Main/UIBlockPlayerMove/Fighter0/JianTou").activeInHierarchy); // the player's marker on its way
            // 33 seconds lets the hero arrive, turn idle on the tile and wear down part of its
            // 20000 HP.
            Run("wait 33");
            Assert.Equal((PlayerState.Idle, tile), (me.PlayerState, me.Cha_Cur_Seat));
            Assert.True(war.GetDiKuaiData(tile).RemandHP < 20000);

            // Leaving the tile 1 HP lets the next second's attack break it, giving it to the
            // player's side, playing the break animation and granting 100 GongXun.
            war.GetDiKuaiData(tile).RemandHP = 1;
            Run("wait 1");
            Assert.Equal(war.PlayZhenYing, war.GetDiKuaiData(tile).ZhenYingBelong);
            Assert.True(Shown("UIAnima_JiPoAnim"));
            Assert.Equal(100, me.GongXun);
        }

        [Fact]
        public void TrialTowerFightsAFloorForFatigueAndAWinClimbsWithItsReward()
        {
            GR.CurYuLingShiLv = 1000;
            var tower = GR.GetShiLianManager();
            Run("click UIPanel_MainFunction/ShiLian", "click UIPanel_ShiLian/EnterBattle");
            Assert.Equal(BattleTargetType.ShiLian, Battle._battleTargetType);
            Assert.Equal(99, tower.Cur_PiLao);
            WaitForMap();
            // The unraised loss keeps floor 1 and counts one defeat.
            Assert.Equal((1, 1), (tower.Cur_CengShu, tower.ZhanBaiCount));
            Assert.True(tower.BaseAdd + tower.SpecialAdd + tower.XiYouAdd > 0); // a loss leaves a bonus for the next try

            Strong();
            Run("click UIPanel_MainFunction/ShiLian", "click UIPanel_ShiLian/EnterBattle");
            WaitForMap();
            // The raised win climbs to floor 2, clears the defeat count, sets JinDu to 1 and pays
            // 500 of prop 95.
            Assert.Equal((2, 0, 1), (tower.Cur_CengShu, tower.ZhanBaiCount, tower.JinDu));
            Assert.Equal(500, GR.GetPropNums(95));
            // Buying a point brings fatigue back to 99 and the stock from 500 to 490, while the
            // label shows floor 2.
            Run("click UIPanel_MainFunction/ShiLian", "click UIPanel_ShiLian/AddPiLao"); // 10 of prop 95 a point
            Assert.Equal("第2层", Find("UIPanel_ShiLian/CengShu_Label").GetComponent<UILabel>().text);
            Assert.Equal((99, 490L), (tower.Cur_PiLao, GR.GetPropNums(95)));
            tower.JinDu = 100;
            Run("click UIPanel_ShiLian/MiBaoButton");
            Assert.Equal(1, GR.GetPropNums(96));
        }

        [Fact]
        public void TrialTowerNeedsFatigueAndNoOtherBattleAndItsTogglesChainTheFights()
        {
            GR.CurYuLingShiLv = 1000;
            var tower = GR.GetShiLianManager();
            // With no fatigue the tower refuses with UI_430 and the map battle keeps running.
            tower.Cur_PiLao = 0;
            Run("click UIPanel_MainFunction/ShiLian", "click UIPanel_ShiLian/EnterBattle");
            Assert.True(Tipped("UI_430"));
            Assert.Equal(BattleTargetType.Map, Battle._battleTargetType);

            // Auto battle with auto refill: at zero a point is bought for 10 of prop 95 (more than 10 held).
            GR.ChangeProp(95, 21);
            // Trace: fatigue 0 and 21 of prop 95; the first fight buys its point (21 to 11), the
            // chained second another (11 to 1), and with 1 left no third is bought, so the chain
            // ends after two lost fights at 0 fatigue. The second EnterBattle, clicked while a
            // fight runs, gets Tips_34.
            Run("click UIPanel_ShiLian/AutoBattle", "click UIPanel_ShiLian/AutoBuChong", "click UIPanel_ShiLian/EnterBattle",
                "click UIPanel_MainFunction/ShiLian", "click UIPanel_ShiLian/EnterBattle");
            Assert.True(Tipped("Tips_34"));
            WaitForMap();
            Assert.Equal((2, 0), (tower.ZhanBaiCount, tower.Cur_PiLao));
            Assert.Equal(1, GR.GetPropNums(95));
        }

        [Fact]
        public void EndgameBossOpensWithTheTowerAndAWinMovesOn()
        {
            var tower = GR.GetShiLianManager();
            var ending = GR.GetZhongJu();
            // Floor 199 leaves the endgame button hidden; one second on floor 200 shows it.
            tower.Cur_CengShu = 199;
            Run("wait 1");
            Assert.False(Shown("UIPanel_MainFunction/ZhongJu"));
            tower.Cur_CengShu = 200;
            Run("wait 1", "click UIPanel_MainFunction/ZhongJu", "click UIPanel_ZhongJu/OpenBattle");
            Assert.Equal(BattleTargetType.Ending, Battle._battleTargetType);
            WaitForMap();
            Assert.Equal(1, ending.CurZhongJuIndex); // lost: the boss stays

            // The raised win moves on to the second boss and pays 500000 of prop 95; that boss is
            // refused with UI_508 while the tower stays at 200.
            Strong();
            Run("click UIPanel_MainFunction/ZhongJu", "click UIPanel_ZhongJu/OpenBattle");
            WaitForMap();
            Assert.Equal(2, ending.CurZhongJuIndex);
            Assert.Equal(500000, GR.GetPropNums(95));
            Run("click UIPanel_MainFunction/ZhongJu", "click UIPanel_ZhongJu/OpenBattle"); // the second needs floor 400
            Assert.True(Tipped("UI_508"));
            Assert.Equal(BattleTargetType.Map, Battle._battleTargetType);
        }
    }
}
