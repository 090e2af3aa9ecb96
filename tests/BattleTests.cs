/*
 * Drives the game from its start screen through text commands given to Run, then checks the battle
 * state held by the BattleManagerCenter singleton and the records in OverAllData_Controller. Most
 * tests start a new game with the NewGame script, after which a map battle is already running.
 * Some then set Battle_ing to false so the idle battle stops acting while they change fighters'
 * values and call the damage, counter and entry methods directly. The last tests each check one
 * rule: the attack-to-defence damage share, hit results, or what a given entry does to actions,
 * SP, stats and damage.
 */
using System.Collections.Generic;
using System.Linq;
using FrameWorkHelper;
using SyviTec;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The game screen's start and its idle map battle, with the battle rules it rests on.</summary>
    public class BattleTests : Play
    {
        /// <summary>
        /// Clicks new game, picks save slot 0, types the name Hero, confirms and waits 3 seconds,
        /// so every test that runs it begins from the same fresh save.
        /// </summary>
        public static readonly string[] NewGame =
        {
            "click UIpanelStart/NewGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton",
            "type UIPanel_NewGame_LoadPlayerName/UIInput Hero", "click UIPanel_NewGame_LoadPlayerName/SureButton", "wait 3",
        };

        /// <summary>
        /// These getters run on each access instead of holding a reference, so after a scene reload
        /// the tests read whatever the singleton and the controller return at that moment.
        /// </summary>
        static BattleManagerCenter Battle => MonoSingleton<BattleManagerCenter>.Instance;
        static GameRecorder GR => OverAllData_Controller.GameRecorder;
        static MapRecorder Map1 => OverAllData_Controller.GetMapRecorder(1);

        /// <summary>
        /// FindAll returns a new list, so callers can kill or change fighters while looping over
        /// the result without touching the battle's own list.
        /// </summary>
        static List<Battle_Character> Alive(Character_BattleType side) =>
            Battle.battle_Characters_CurBattle.FindAll(c => c.Cur_BattleType == side && c.Cur_State == StateType.Alive);

        /// <summary>Wins the running battle: every living enemy takes ten times its HP.</summary>
        static void KillTheEnemies()
        {
            // Ten times the current HP is more than any enemy has left, so one ReduceHP call per
            // enemy is enough for the win the later Win assertions expect.
            foreach (var enemy in Alive(Character_BattleType.Enemy))
                enemy.battle_Character_Info.ReduceHP(enemy.battle_Character_Info.Cur_HP * 10);
        }

        /// <summary>
        /// Tests undo a change by passing the negated value, for example ShanBi +1000 and then
        /// −1000.
        /// </summary>
        static void Change(Battle_Character c, PropertyTypeEnum p, double value) =>
            c.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(p, value);

        [Fact]
        public void TheSceneStartsTheMapBattleAndAppliesABoughtClearRewardOnce()
        {
            // The purchase is recorded before the new game starts; the count of 1000 for item 95
            // checked below is what the test expects it to give.
            OverAllData_Controller.PlayerSetting_OnGame.BuyTongGuanIndex.Add(1);
            Run(NewGame);
            // A fresh game must show five fighters on each side, a running battle, the stage label
            // and Lv.1, at normal time scale.
            Assert.Equal(5, Battle.BattleScenes.battle_CharactersList_Player.Count);
            Assert.Equal(5, Battle.BattleScenes.battle_CharactersList_Enemy.Count);
            Assert.True(Battle.Battle_ing);
            Assert.Equal(5, Battle.battle_Characters_CurBattle.Count(c => c.Cur_BattleType == Character_BattleType.Enemy));
            Assert.Equal("第1关", Find("UIPanel_BattleInfo/GuanKa").GetComponent<UILabel>().text);
            Assert.StartsWith("Lv.1", Find("UIPanel_TopAssetPanel/Level").GetComponent<UILabel>().text);
            Assert.Equal(1000, (int)GR.GetPropNums(95));
            Assert.Equal(1f, Time.timeScale);

            // Double speed bought for this save: the loaded game starts at double speed, the reward stays applied once.
            GR.DoubleBattleSpeed_Time_Totaly = 30;
            // Goes back to the main menu through the settings panel, confirms the prompt and loads
            // slot 0 again. The load must switch to double speed because speed time remains, and
            // must leave item 95 at 1000 instead of adding the reward a second time.
            Run("click UIPanel_TopAssetPanel/XitongBUtton", "click UIPanel_Setting/ReturnMainScenes",
                "click UIOverAllAttentionPanel/SureButton", "wait 5",
                "click UIpanelStart/LoadGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/LoadGameButton", "wait 1");
            Assert.Equal("MainScene", Engine.ActiveScene);
            Assert.Equal(2f, Time.timeScale);
            Assert.Equal(1000, (int)GR.GetPropNums(95));
            Assert.True(Battle.Battle_ing);
        }

        [Fact]
        public void IdleBattlesAreWonWithDropsUntilOneIsLostAndItsRoundIsFoughtAgain()
        {
            Run(NewGame);
            // Waits at most 300 × 10 = 3000 frames for the lose panel and stops early once it is
            // shown; if no loss comes in that time, the next assertion fails.
            for (int i = 0; i < 300 && !Shown("UIPanel_LoseBattle"); i++) Player.Frames(10);
            Assert.True(Shown("UIPanel_LoseBattle"));
            int round = Map1.CurRound;
            Assert.True(round > 1);
            // After a loss the current round is the one lost and MaxRound is the last one won; for
            // example, losing round 7 leaves CurRound 7 and MaxRound 6.
            Assert.Equal(round - 1, Map1.MaxRound);
            Assert.True(GR.GetAssetValue(AssetType.YuLi) > 0);
            // The won rounds must have dropped YuLi and at least one of item 1 or item 5, and
            // exactly one ZhanBai mark must count the loss.
            Assert.Contains(GR.propRecordersList, p => p.PropID == 1 || p.PropID == 5);
            Assert.Equal(1, GR.Mark_Manger.GetMakeCount(Mark_Enum.ZhanBai));
            // After 1.5 seconds a new battle runs on the same round, so a loss neither advances
            // the map nor steps it back.
            Run("wait 1.5");
            Assert.True(Battle.Battle_ing);
            Assert.Equal(round, Map1.CurRound);
        }

        [Fact]
        public void AWinAtRoundFiveOpensTheNextMapOnceAndKillsDropIntoTheBag()
        {
            Run(NewGame);
            Map1.CurRound = 5;
            var yuLi = GR.GetAssetValue(AssetType.YuLi);
            // Entering the battle directly, after setting round 5, means the win below is decided
            // at round 5.
            Battle.EnterBattleForMap();
            KillTheEnemies();
            // The win is checked straight after the kill, with no wait: the battle has already
            // stopped, the round is 6 and map 2 is open.
            Assert.False(Battle.Battle_ing);
            Assert.True(Battle.Win);
            Assert.Equal(6, Map1.CurRound);
            Assert.True(OverAllData_Controller.GetMapRecorder(2).Open);
            Run("wait 2");
            Assert.True(Battle.Battle_ing);
            Assert.True(GR.GetAssetValue(AssetType.YuLi) > yuLi);

            // Replaying round 5 does not give its effect again; the players' level lock keeps the round.
            OverAllData_Controller.GetMapRecorder(2).Open = false;
            Map1.CurRound = 5;
            UIPanelWanJiaGongJu.lockGuanKa = true;
            // lockGuanKa is static, so the finally block clears it even if AddRound throws;
            // otherwise the lock would carry over into later tests.
            try { Map1.AddRound(); }
            finally { UIPanelWanJiaGongJu.lockGuanKa = false; }
            Assert.False(OverAllData_Controller.GetMapRecorder(2).Open);
            Assert.Equal(5, Map1.CurRound);
        }

        [Fact]
        public void ThePlayerToolsLockKeepsTheMapOnItsRoundAfterAWin()
        {
            Run(NewGame);
            // The checkbox's TrueShow_GO child is how the test reads whether the lock is ticked.
            Run("click UIPanel_MainFunction/WanJiaGongJu", "click UIPanelWanJiaGongJu/UI_CheckBox_LockGuanKa");
            Assert.True(Shown("UIPanelWanJiaGongJu/UI_CheckBox_LockGuanKa/TrueShow_GO"));
            KillTheEnemies();
            Assert.True(Battle.Win);
            Assert.Equal(1, Map1.CurRound);

            // The 2-second wait lets the next battle start before the lock is cleared; the next
            // win then moves the map from round 1 to 2.
            Run("wait 2", "click UIPanelWanJiaGongJu/UI_CheckBox_LockGuanKa");
            Assert.False(Shown("UIPanelWanJiaGongJu/UI_CheckBox_LockGuanKa/TrueShow_GO"));
            KillTheEnemies();
            Assert.Equal(2, Map1.CurRound);
        }

        [Fact]
        public void RoundThirtyEndsAMapBattleAsALossAndTheItemStepsTheMapBack()
        {
            Run(NewGame);
            Map1.CurRound = 3;
            // Setting the action manager's round to 30 and calling CheckEndBattle ends the battle
            // as a loss without fighting it, and the map stays on round 3.
            Battle.Battle_Action_Manager.Round = 30;
            Battle.CheckEndBattle();
            Assert.False(Battle.Win);
            Assert.Equal(3, Map1.CurRound);
            Assert.True(Shown("UIPanel_LoseBattle"));

            // With HouHuiYao on and two of item 82, the next forced loss takes the map from round
            // 3 back to round 1. It uses one item 82 and adds a second ZhanBai mark. The
            // 1.5-second wait lets the next battle start first.
            OverAllData_Controller.PlayerSetting_OnGame.HouHuiYao = true;
            GR.ChangeProp(82, 2);
            Run("wait 1.5");
            Battle.Battle_Action_Manager.Round = 30;
            Battle.CheckEndBattle();
            Assert.Equal(1, Map1.CurRound);
            Assert.Equal(1, (int)GR.GetPropNums(82));
            Assert.Equal(2, GR.Mark_Manger.GetMakeCount(Mark_Enum.ZhanBai));
        }

        /// <summary>
        /// Each row gives attack, defence and the expected share. The int cast truncates, so a row
        /// fixes only the whole part. Equal values give 50, even at 0 and 0. No defence, or three
        /// times the defence, gives 100. Attack below defence falls off fast: 50 against 100 gives
        /// 14, and 30 against 100 gives 2.
        /// </summary>
        [Theory]
        [InlineData(100, 0, 100)]
        [InlineData(0, 0, 50)]
        [InlineData(100, 100, 50)]
        [InlineData(300, 100, 100)]
        [InlineData(200, 100, 75)]
        [InlineData(30, 100, 2)]
        [InlineData(50, 100, 14)]
        public void DamageShareFollowsAttackAgainstDefence(int atk, int def, int percent) =>
            Assert.Equal(percent, (int)new Damage_Recorder().CulDamagePercent(atk, def));

        [Fact]
        public void HitsMissCritAndStrikeBackByTheFightersValues()
        {
            Run(NewGame);
            // The battle is paused so the running fight does not act on these two fighters between
            // steps. The enemy's HP is raised by 1e9 and refilled, so no hit in this test can kill
            // it.
            Battle.Battle_ing = false;
            var hero = Alive(Character_BattleType.Player)[0];
            var enemy = Alive(Character_BattleType.Enemy)[0];
            Change(enemy, PropertyTypeEnum.HP, 1e9);
            enemy.battle_Character_Info.Cur_HP = enemy.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);

            // Dodge: no damage, "Miss".
            Change(enemy, PropertyTypeEnum.ShanBi, 1000);
            var hp = enemy.battle_Character_Info.Cur_HP;
            // With ShanBi raised by 1000 the hit roll fails: MZ is false and the enemy's HP is
            // unchanged.
            var miss = Hit(hero, enemy);
            Assert.False(miss.MZ);
            Assert.Equal(hp, enemy.battle_Character_Info.Cur_HP);
            Change(enemy, PropertyTypeEnum.ShanBi, -1000);

            // Crit against none: the crit hit does BaoJi_Damage percent of the plain one (±5 % spread each).
            Change(enemy, PropertyTypeEnum.BaoJi_Resist, 1000);
            // The plain hit is made while the enemy's crit resistance is high, so it cannot crit;
            // the crit hit follows with the resistance removed and the hero's BaoJi high.
            var plain = Hit(hero, enemy);
            Change(enemy, PropertyTypeEnum.BaoJi_Resist, -1000);
            Change(hero, PropertyTypeEnum.BaoJi, 1000);
            var crit = Hit(hero, enemy);
            Assert.False(plain.BaoJi);
            Assert.True(crit.BaoJi);
            var factor = (double)hero.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.BaoJi_Damage) / 100;
            // The band is 15 % either side of the BaoJi_Damage factor, which covers two ±5 %
            // spreads. For example, a final BaoJi_Damage of 150 gives a factor of 1.5 and allows
            // ratios from 1.275 to 1.725.
            Assert.InRange((double)crit.FinalDamage / (double)plain.FinalDamage, factor * 0.85, factor * 1.15);

            // Counter: only a normal attack is struck back.
            Change(enemy, PropertyTypeEnum.FanJi, 1000);
            // The battle is switched back on and the queue cleared, so ActionDataList holds only
            // what BeAttacker queues. Single fails unless exactly one counter was queued for the
            // normal attack.
            Battle.Battle_ing = true;
            Battle.ActionDataList.Clear();
            Battle.CurrentAction = new ActionData { ActionType = ActionType.Skill };
            enemy.battle_Character_Info.BeAttacker(hero, plain);
            Assert.Empty(Battle.ActionDataList);
            Battle.CurrentAction = new ActionData { ActionType = ActionType.CommonAttack };
            enemy.battle_Character_Info.BeAttacker(hero, plain);
            Assert.Equal(ActionType.FanJi, Battle.ActionDataList.Single().ActionType);

            // Combo: a normal attack queues a follow-up.
            Battle.ActionDataList.Clear();
            Change(hero, PropertyTypeEnum.LianJi, 1000);
            // With LianJi raised by 1000, running the hero's normal attack as the current action
            // must queue a LianJi action whose Action_Cha is the hero.
            var attack = new ActionData(hero) { ActionType = ActionType.CommonAttack };
            Battle.CurrentAction = attack;
            attack.Excute();
            Assert.Contains(Battle.ActionDataList, a => a.ActionType == ActionType.LianJi && a.Action_Cha == hero);
        }

        /// <summary>
        /// Builds one hit the way a fight does: the recorder takes the attacker's final ATK,
        /// CulMZ_And_BZ rolls the hit and the crit, CulFinalDamage works out the damage, and
        /// BeAttacker applies it to the target. The recorder is returned so tests can read MZ,
        /// BaoJi and FinalDamage.
        /// </summary>
        static Damage_Recorder Hit(Battle_Character attacker, Battle_Character target)
        {
            var d = new Damage_Recorder { BaseAttack = attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK) };
            d.CulMZ_And_BZ(attacker, target);
            d.CulFinalDamage(attacker, target);
            target.battle_Character_Info.BeAttacker(attacker, d);
            return d;
        }

        [Fact]
        public void SkillEntriesHealHarderPayTheirSpOnceTheBossRaisesItsReflectAndTheLastEntryCapsAHit()
        {
            Run(NewGame);
            Battle.Battle_ing = false;
            var healer = Alive(Character_BattleType.Player)[0];
            var boss = Alive(Character_BattleType.Enemy)[0];

            // Skill_11: the normal attack turns into a heal that heals 20 % more.
            healer.battle_Character_Info.AddEntry(EntryNameEnum.Skill_11, 1);
            var heal = new ActionData(healer) { ActionType = ActionType.CommonAttack };
            Battle.CurrentAction = heal;
            // Running the entry during target selection fills TargetList; its first target is the
            // one passed to the recovery trigger, which adds the heal bonus.
            EntryTrriger.TrrigerWhenCulTarget(heal);
            var recovery = new Recovery_Recorder();
            EntryTrriger.TrrigerWhenRecovery(healer, heal.TargetList[0], recovery);
            Assert.Equal(ActionType.Recovery, heal.ActionType);
            Assert.Contains(20, recovery.PercentAddition);

            // Skill_51: 10 SP a round to the owner and each ally, the owner once.
            healer.battle_Character_Info.AddEntry(EntryNameEnum.Skill_51, 1);
            healer.battle_Character_Info.SP = 0;
            // With SP set to 0, one round start must give exactly 10, so the owner is not paid a
            // second time as its own ally.
            EntryTrriger.Trriger_WhenRoundStart(healer);
            Assert.Equal(10, healer.battle_Character_Info.SP);

            // Boss_9_1: 50 % more reflected damage, the counter-attack left alone.
            var stats = boss.battle_Character_Info.BattleData_Manager;
            var reflect = stats.GetFinalValue(PropertyTypeEnum.RetrunDamage);
            var counter = stats.GetFinalValue(PropertyTypeEnum.FanJi);
            boss.battle_Character_Info.AddEntry(EntryNameEnum.Boss_9_1, 1);
            // The tuple checks both values at once: RetrunDamage must rise by exactly 50 and FanJi
            // must stay the same.
            Assert.Equal((reflect + 50, counter), (stats.GetFinalValue(PropertyTypeEnum.RetrunDamage), stats.GetFinalValue(PropertyTypeEnum.FanJi)));

            // ZhongJu_5: no hit takes more than 35 % of HP, a bleed tick (which has no recorder) too.
            boss.battle_Character_Info.AddEntry(EntryNameEnum.ZhongJu_5, 1);
            var max = stats.GetFinalValue(PropertyTypeEnum.HP);
            boss.battle_Character_Info.Cur_HP = max;
            // ReduceHP is called with the full HP and the bleed tag but no recorder, and the cap
            // must still hold; for example, 1000 HP leaves the boss at 1000 − 350 = 650.
            boss.battle_Character_Info.ReduceHP(max, "流血-");
            Assert.Equal(max - max * 35 / 100, boss.battle_Character_Info.Cur_HP);
        }

        [Fact]
        public void EnemyEntriesTriggerWhenTheBattleStarts()
        {
            Run(NewGame);
            // Common enemies of map 1 carry Enemy_Skill_1: 10 % more HP from the start.
            var enemy = Alive(Character_BattleType.Enemy)[0];
            Assert.Contains(enemy.battle_Character_Info._StateEntryList, e => e.EntryNameEnum == EntryNameEnum.Enemy_Skill_1);
            var own = enemy.Cur_Character.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
            // The battle copy's HP must be the character's own HP plus a tenth; for example, 500
            // becomes 550.
            Assert.Equal(own + own / 10, enemy.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP));
        }
    }
}
