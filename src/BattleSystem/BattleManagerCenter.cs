/*
 * Runs one battle at a time from entry to settlement. Each Enter method does the same setup: it
 * resets the drop bonuses, sets the backdrop and stops leftover coroutines. It then clears the
 * combatant list, seeds the player slots from the current formation and the enemy slots from the
 * mode's source, and fires the pre-battle effects. Last, it sets Battle_ing and starts the round.
 * ExcuteAction plays queued actions one at a time, waiting on InAction_ing until EndAttacking
 * clears it, and then hands control back to Battle_Action_Manager.ActionOrder. CheckEndBattle
 * decides the result from a wiped-out side or a per-mode round limit, and EndBattleFunction
 * settles it, shows a result panel and schedules the next battle one second later.
 */
using FrameWorkHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.JieSuanSystem;
using SyviTec.JingJiSystem;
using SyviTec.KeJinSystem;
using SyviTec.PropSystem;
using SyviTec.UI;

namespace SyviTec.BattleSystem
{

    /// <summary>
    /// A scene singleton that finds BattleScenes and Battle_Action_Manager on its own GameObject in
    /// Awake, so all three must sit on the same object.
    /// </summary>
    public class BattleManagerCenter : MonoSingleton<BattleManagerCenter>
    {
        /// <summary>
        /// The mode of the running battle. It picks the backdrop and enemy source on entry, the
        /// round limit in CheckEndBattle and the settlement branch in EndBattleFunction.
        /// </summary>
        public BattleTargetType _battleTargetType;

        /// <summary>
        /// Set only by EnterBattleForJingJi. TrrigerEffect_Enemy and the arena settlement read it,
        /// so it keeps the last arena opponent after other battles.
        /// </summary>
        public Character_NPC NPC_Target;
        /// <summary>
        /// Set only by EnterBattleForBoss. Its PresetID is compared with the bounty and world boss
        /// managers during settlement.
        /// </summary>
        public Character_Boss Cur_Boos;
        public BattleScenes BattleScenes;
        public Battle_Action_Manager Battle_Action_Manager;
        /// <summary>
        /// True from just before StartRound until CheckEndBattle ends the battle. While it is
        /// false, CheckEndBattle and SetCurrentAction return at once and ExcuteAction stops
        /// looping.
        /// </summary>
        public bool Battle_ing = false;
        /// <summary>
        /// The result of the last battle, written just before EndBattleFunction runs, which then
        /// branches on it.
        /// </summary>
        public bool Win = false;
        /// <summary>
        /// The combatants of the current battle. It is cleared on every entry and after every
        /// settlement, and both the effect triggers and the end checks filter it by side and state.
        /// </summary>
        public List<Battle_Character> battle_Characters_CurBattle;
        /// <summary>
        /// Both drop bonuses are reset to zero at every battle entry.
        /// </summary>
        public int BattleYuLiDropAddition = 0;
        public int Prop_DropAddition = 0;
        /// <summary>
        /// Set only for world boss battles, to the boss HP remaining when the battle starts.
        /// Settlement subtracts the boss's final HP from it to get the damage dealt.
        /// </summary>
        public BigInteger BossHP;

        /// <summary>
        /// Both lists are created here so the Clear calls and the queue scan never meet a null
        /// list.
        /// </summary>
        private void Awake()
        {
            BattleScenes = this.GetComponent<BattleScenes>();
            Battle_Action_Manager = this.GetComponent<Battle_Action_Manager>();

            battle_Characters_CurBattle  = new List<Battle_Character> ();
            ActionDataList = new List<ActionData>();
        }

        /// <summary>
        /// Map battle entry. Most settlement branches schedule this as the fallback, so it is also
        /// the loop that ordinary play returns to.
        /// </summary>
        public void EnterBattleForMap()
        {
            _battleTargetType = BattleTargetType.Map;
            BattleYuLiDropAddition = 0;
            Prop_DropAddition = 0;
            // The map backdrop comes from the formation's map data, unlike the fixed sprites used
            // by the other modes.
            BattleScenes.SetBackGround();
            // Stop cancels every coroutine on this component, including an ExecuteAfterTime that
            // is still waiting, so a manual entry overrides any pending automatic one.
            Stop();
            battle_Characters_CurBattle.Clear();
            ZhenRongData _ZhenRong = BattleScenes.ZhenRong;
            for (int i = 0; i < _ZhenRong.ZhenRong.Length; i++)
            {
                // Formation entries are indices resolved through GetSyviTecByIndex. Entry i goes
                // into player slot i, so the formation must not be longer than the player slot
                // list.
                Character_SyviTec character_SyviTec = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(_ZhenRong.ZhenRong[i]);
                BattleScenes.battle_CharactersList_Player[i].InitailThis(character_SyviTec);
            }

            Character[] characters = BattleScenes.ZhenRong.GetEnemy();

            // Enemies fill slots from index 0. Slots past characters.Length are not reseeded by
            // this loop.
            for (int i = 0; i < characters.Length; i++)
            {
                BattleScenes.battle_CharactersList_Enemy[i].InitailThis(characters[i]);
            }

            // Effects fire before Battle_ing is set, so any CheckEndBattle call made while they
            // run returns without ending anything.
            TrrigerEffect_Player();
            Battle_ing = true;
            Battle_Action_Manager.StartRound();
        }

        /// <summary>
        /// Runs after both sides are seeded: bond entries go onto every player slot, the formation
        /// entry is applied for the player side, and each enemy gets its own pre-battle trigger. In
        /// arena battles those enemy triggers are left to TrrigerEffect_Enemy.
        /// </summary>
        void TrrigerEffect_Player()
        {
            // Only player-side combatants get the bond entries. Every entry in the list is added
            // to every such combatant.
            var _Temp_Player = battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == Character_BattleType.Player);

            List<EntryRecord> entryRecords = OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.GetTrrigerJiBanEffect();
            foreach (Battle_Character _Character in _Temp_Player)
            {
                foreach (EntryRecord entryRecord in entryRecords)
                {
                    _Character.battle_Character_Info.AddEntry(entryRecord);
                }
            }

            // A formation value of 0 skips the formation step. Otherwise the formation's entry is
            // applied once for the whole side rather than once per character.
            int Cur_ZhenFa = OverAllData_Controller.Cha_Dic[1].CurZhenFa;
            if (Cur_ZhenFa != 0)
            {
                EntryRecord zhenFaEntry = OverAllData_Controller.Cha_Dic[1].GetZhenFa(Cur_ZhenFa).GetZhenFaData.GetEntry();
                if (zhenFaEntry != null)
                {
                    zhenFaEntry.GetReflection().TrrigeZhenFa(zhenFaEntry, Character_BattleType.Player);
                }
            }

            var _Temp_Enemy = battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == Character_BattleType.Enemy);
            // FindAll never returns null, so the null check always passes; an empty result just
            // skips the loop. Arena battles skip it here, as TrrigerEffect_Enemy fires them.
            if (_Temp_Enemy != null && _battleTargetType != BattleTargetType.JingJi)
            {
                foreach (Battle_Character _Character in _Temp_Enemy)
                {
                    _Character.Cur_Character.TrrigerForeBattle(_Character);
                }
            }

        }

        /// <summary>
        /// Arena entry. Enemies come from the NPC's own roster, and both sides receive bond,
        /// formation and pre-battle effects.
        /// </summary>
        public void EnterBattleForJingJi(Character_NPC Enemy)
        {
            NPC_Target = Enemy;
            _battleTargetType = BattleTargetType.JingJi;
            BattleYuLiDropAddition = 0;
            Prop_DropAddition = 0;
            BattleScenes.SetBackGround_LeiTai();
            Stop();
            battle_Characters_CurBattle.Clear();
            ZhenRongData _ZhenRong = BattleScenes.ZhenRong;
            for (int i = 0; i < _ZhenRong.ZhenRong.Length; i++)
            {
                Character_SyviTec character_SyviTec = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(_ZhenRong.ZhenRong[i]);
                BattleScenes.battle_CharactersList_Player[i].InitailThis(character_SyviTec);
            }

            // NPC roster members take enemy slots in order from slot 0.
            List<Character_SyviTec> _Syvitecs = NPC_Target.GetSyviTec();
            for (int i = 0; i < _Syvitecs.Count; i++)
            {
                BattleScenes.battle_CharactersList_Enemy[i].InitailThis(_Syvitecs[i]);
            }

            TrrigerEffect_Player();
            // The enemy side's effects are applied after the player side's.
            TrrigerEffect_Enemy();
            Battle_ing = true;
            Battle_Action_Manager.StartRound();
        }

        /// <summary>
        /// Mirrors the player-side setup with the NPC's formation data and the Enemy side. It also
        /// fires each enemy's pre-battle trigger, which TrrigerEffect_Player leaves out for arena
        /// battles.
        /// </summary>
        void TrrigerEffect_Enemy()
        {
            var _Temp_Enemy = battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == Character_BattleType.Enemy);
            // Every enemy combatant gets every bond entry from the NPC's formation.
            List<EntryRecord> entryRecords = NPC_Target.ZhenRongManager.ZhenRong.GetTrrigerJiBanEffect();
            foreach (Battle_Character _Character in _Temp_Enemy)
            {
                foreach (EntryRecord entryRecord in entryRecords)
                {
                    _Character.battle_Character_Info.AddEntry(entryRecord);
                }
            }

            int Cur_ZhenFa = NPC_Target.CurZhenFa;
            if (Cur_ZhenFa != 0)
            {
                EntryRecord zhenFaEntry = NPC_Target.GetZhenFa(Cur_ZhenFa).GetZhenFaData.GetEntry();
                if (zhenFaEntry != null)
                {
                    zhenFaEntry.GetReflection().TrrigeZhenFa(zhenFaEntry, Character_BattleType.Enemy);
                }
            }

            // The enemy list is queried again after the bond and formation steps. Each enemy found
            // then fires its pre-battle trigger once.
            var _Temp_Enemy_2 = battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == Character_BattleType.Enemy);
            if (_Temp_Enemy_2 != null)
            {
                foreach (Battle_Character _Character in _Temp_Enemy_2)
                {
                    _Character.Cur_Character.TrrigerForeBattle(_Character);
                }
            }

        }

        //XuanShnag/World Boss
        public void EnterBattleForBoss(Character_Boss Boss, 
            BattleTargetType battleTargetType)
        {
            // Used for both bounty and world boss battles; battleTargetType decides which
            // settlement branch runs later.
            Cur_Boos = Boss;
            _battleTargetType = battleTargetType;
            BattleYuLiDropAddition = 0;
            Prop_DropAddition = 0;
            BattleScenes.SetBackGround_LeiTai();
            Stop();
            battle_Characters_CurBattle.Clear();
            ZhenRongData _ZhenRong = BattleScenes.ZhenRong;
            for (int i = 0; i < _ZhenRong.ZhenRong.Length; i++)
            {
                Character_SyviTec character_SyviTec = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(_ZhenRong.ZhenRong[i]);
                BattleScenes.battle_CharactersList_Player[i].InitailThis(character_SyviTec);
            }

            // The boss always goes into enemy slot 3. Slots 0, 1, 2 and 4 are passed null.
            for (int i = 0; i < 5; i++)
            {
                if (i != 3)
                {
                    BattleScenes.battle_CharactersList_Enemy[i].InitailThis(null);
                }
                else
                {
                    BattleScenes.battle_CharactersList_Enemy[i].InitailThis(Boss);
                }
            }

            if (_battleTargetType == BattleTargetType.WorldBoss)
            {
                WorldBossManage worldBossManage = OverAllData_Controller.GameRecorder.worldBossManage;
                // Example: with 10000 HP remaining on the manager, BossHP and the live boss's
                // Cur_HP both start at 10000. The battle then continues from the shared remaining
                // HP rather than from full health.
                BossHP = (BigInteger)worldBossManage.RemandHP;
                foreach (Battle_Character battle_Character in battle_Characters_CurBattle)
                {
                    if (battle_Character.Cur_BattleType == Character_BattleType.Enemy
                        && battle_Character.Cur_State == StateType.Alive)
                    {
                        battle_Character.battle_Character_Info.Cur_HP = (BigInteger)worldBossManage.RemandHP;
                        // The HP bar is refreshed because Cur_HP was overwritten after the slot
                        // was seeded.
                        battle_Character.Battle_InfoShow_UI.RefreBloodAndNuQi();
                    }
                }
            }

            TrrigerEffect_Player();
            Battle_ing = true;
            Battle_Action_Manager.StartRound();
        }

        //试炼之塔
        public void EnterBattleFor_ShiLian(List<Character_SyviTec> Enemy)
        {
            // Trial tower entry. Enemies come from the caller's list, and the tower bonuses are
            // added after the normal player effects.
            _battleTargetType = BattleTargetType.ShiLian;
            BattleYuLiDropAddition = 0;
            Prop_DropAddition = 0;
            BattleScenes.SetBackGround_ShiLian();
            Stop();
            battle_Characters_CurBattle.Clear();
            ZhenRongData _ZhenRong = BattleScenes.ZhenRong;
            for (int i = 0; i < _ZhenRong.ZhenRong.Length; i++)
            {
                Character_SyviTec character_SyviTec = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(_ZhenRong.ZhenRong[i]);
                BattleScenes.battle_CharactersList_Player[i].InitailThis(character_SyviTec);
            }

            for (int i = 0; i < Enemy.Count; i++)
            {
                BattleScenes.battle_CharactersList_Enemy[i].InitailThis(Enemy[i]);
            }


            TrrigerEffect_Player();
            // Runs after TrrigerEffect_Player, so the tower bonuses come on top of bond and
            // formation entries.
            TrrigerShiLianAddition();
            Battle_ing = true;
            Battle_Action_Manager.StartRound();
        }

        /// <summary>
        /// Final stage entry. Each boss in the list takes an enemy slot in order from slot 0.
        /// </summary>
        public void EnterBattleFor_Ending(List<Character_Boss> Enemy)
        {
            _battleTargetType = BattleTargetType.Ending;
            BattleYuLiDropAddition = 0;
            Prop_DropAddition = 0;
            BattleScenes.SetBackGround_ShiLian();
            Stop();
            battle_Characters_CurBattle.Clear();
            ZhenRongData _ZhenRong = BattleScenes.ZhenRong;
            for (int i = 0; i < _ZhenRong.ZhenRong.Length; i++)
            {
                Character_SyviTec character_SyviTec = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(_ZhenRong.ZhenRong[i]);
                BattleScenes.battle_CharactersList_Player[i].InitailThis(character_SyviTec);
            }

            for (int i = 0; i < Enemy.Count; i++)
            {
                BattleScenes.battle_CharactersList_Enemy[i].InitailThis(Enemy[i]);
            }


            TrrigerEffect_Player();
            Battle_ing = true;
            Battle_Action_Manager.StartRound();
        }

        /// <summary>
        /// Adds the tower's three bonus tiers to living player combatants. Each tier applies only
        /// when its final value is above zero.
        /// </summary>
        void TrrigerShiLianAddition()
        {
            // Only living player combatants are included. If none are found, the whole method does
            // nothing.
            List<Battle_Character> _InBattleChara = battle_Characters_CurBattle.FindAll(a => a.Cur_State == StateType.Alive && a.Cur_BattleType == Character_BattleType.Player);
            if (_InBattleChara.Count > 0)
            {
                ShiLian_Manger _ShiLian_Manger = OverAllData_Controller.GameRecorder.GetShiLianManager();
                //基础增幅
                if (_ShiLian_Manger.BaseAdd_Final > 0)
                {
                    for (int i = 0; i < _InBattleChara.Count; i++)
                    {
                        // The base tier raises HP, ATK, DEF and Igonore_DEF by the same
                        // BaseAdd_Final amount.
                        _InBattleChara[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP, _ShiLian_Manger.BaseAdd_Final, true);
                        _InBattleChara[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, _ShiLian_Manger.BaseAdd_Final, true);
                        _InBattleChara[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF, _ShiLian_Manger.BaseAdd_Final, true);
                        _InBattleChara[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Igonore_DEF, _ShiLian_Manger.BaseAdd_Final, true);
                        // Cur_HP is reset to the new final HP value, so the raised maximum starts
                        // full. Only the base tier does this.
                        _InBattleChara[i].battle_Character_Info.Cur_HP = _InBattleChara[i].battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
                    }
                }

                //特殊增幅
                if (_ShiLian_Manger.SpecialAdd_Final > 0)
                {
                    for (int i = 0; i < _InBattleChara.Count; i++)
                    {
                        // The special tier raises hit, dodge, crit and crit resist by
                        // SpecialAdd_Final.
                        _InBattleChara[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, _ShiLian_Manger.SpecialAdd_Final, true);
                        _InBattleChara[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ShanBi, _ShiLian_Manger.SpecialAdd_Final, true);
                        _InBattleChara[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi, _ShiLian_Manger.SpecialAdd_Final, true);
                        _InBattleChara[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Resist, _ShiLian_Manger.SpecialAdd_Final, true);
                    }
                }

                //稀有增幅
                if (_ShiLian_Manger.XiYouAdd_Final > 0)
                {
                    for (int i = 0; i < _InBattleChara.Count; i++)
                    {
                        // The rare tier raises only crit damage.
                        _InBattleChara[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Damage, _ShiLian_Manger.XiYouAdd_Final, true);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the running ExcuteAction coroutine, so Action can cancel it before starting a new
        /// one.
        /// </summary>
        Coroutine DeBounceCoroutine;

        /// <summary>
        /// Debounced start of action playback. Repeated calls restart playback instead of running
        /// several loops side by side.
        /// </summary>
        public void Action()
        {
            if (DeBounceCoroutine != null)
            {
                StopCoroutine(DeBounceCoroutine);
            }

            DeBounceCoroutine = StartCoroutine(ExcuteAction());
        }

        /// <summary>
        /// Queue of pending actions. SetCurrentAction takes items from the front, and settlement
        /// clears it.
        /// </summary>
        public List<ActionData> ActionDataList;
        public ActionData CurrentAction;
        //正在播放动画
        public bool InAction_ing = false;
        /// <summary>
        /// Playback loop. It takes the next action that can trigger, plays it, then waits until
        /// InAction_ing goes false before taking the next one.
        /// </summary>
        public IEnumerator ExcuteAction()
        {
            SetCurrentAction();
            while ( CurrentAction != null && Battle_ing)
            {
                InAction_ing = true;
                CurrentAction.ExcuteActionAnimation();
                // InAction_ing is cleared only by EndAttackingIE. If EndAttacking is never called
                // for an action, this loop waits until the coroutine is stopped.
                while (InAction_ing)
                {
                    // The flag is polled every 0.02 seconds, so the next action can start up to
                    // one poll late.
                    yield return new WaitForSeconds(0.02f);
                }
                SetCurrentAction();
            }

            // Once the queue is empty and the battle is still running, control goes back to
            // Battle_Action_Manager to order the next actions.
            if (Battle_ing)
            {
                Battle_Action_Manager.ActionOrder();
            }
        }

        /// <summary>
        /// Scans the queue from the front. The first action whose CheckCanTrriger passes becomes
        /// CurrentAction and is removed, and every action before it that failed is discarded.
        /// CurrentAction stays null if the queue empties or the battle is not running.
        /// </summary>
        public void SetCurrentAction()
        {
            CurrentAction = null;
            if (!Battle_ing)
            {
                return;
            }

            // Example: for the queue [A fails, B passes, C], A is removed and i drops to -1. The
            // loop raises i back to 0, B is picked and removed, and C stays queued.
            for (int i = 0; i < ActionDataList.Count; i++)
            {
                //这里摘掉数据
                if (ActionDataList[i].CheckCanTrriger())
                {
                    CurrentAction = ActionDataList[i];
                    ActionDataList.Remove(ActionDataList[i]);
                    return;
                }
                else
                {
                    //如果不能触发就拿下
                    ActionDataList.Remove(ActionDataList[i]);
                    //应该是拿下了所以索引也下降
                    i--;
                    if (ActionDataList.Count <= 0 )
                    {
                        return;
                    }
                }
            }
        }

        //根据动画执行播放时间去等待的方法
        public void EndAttacking(float Delay)
        {
            // Call this once an action's animation has been started. After Delay seconds it
            // releases the wait in ExcuteAction.
            StartCoroutine(EndAttackingIE(Delay));

        }

        /// <summary>
        /// Counts elapsed frame time until it reaches Delay. At 60 fps a Delay of 0.5 takes about
        /// 30 frames, and a Delay of zero or less clears the flag without waiting a frame.
        /// </summary>
        IEnumerator EndAttackingIE(float Delay)
        {
            float timeCul = 0f;

            while (timeCul < Delay)
            {
                timeCul += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }

            InAction_ing = false;
        }

        /// <summary>
        /// Checks for the end of a battle. The enemy wipe is tested before the player wipe, so if
        /// both sides are dead at once the battle counts as a win.
        /// </summary>
        public void CheckEndBattle()
        {
            if (!Battle_ing)
            {
                return;
            }
            //这个带考量有一方死亡
            if (battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == Character_BattleType.Enemy
            && a.Cur_State == StateType.Alive).Count < 1 )
            {
                // Battle_ing is cleared before EndBattleFunction runs. The settlement branches
                // rely on this when they test !Battle_ing to schedule the next battle.
                Battle_ing = false;
                Win = true;
                EndBattleFunction();
                return;
            }

            if (battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == Character_BattleType.Player
           && a.Cur_State == StateType.Alive).Count < 1 )
            {
                Battle_ing = false;
                Win = false;
                EndBattleFunction();
                return;
            }

            //这里考量时间发展 主要是防战
            if (_battleTargetType == BattleTargetType.Map)
            {
                //触发防战 退出战斗
                if (Battle_Action_Manager.Round >= 30)
                {
                    // In map battles, reaching round 30 counts as a loss. This is the only limit
                    // that uses >= instead of >.
                    Battle_ing = false;
                    Win = false;
                    EndBattleFunction();
                    return;
                }
            }
            else if (_battleTargetType == BattleTargetType.JingJi)
            {
                // In arena battles, after round 15 the living HP totals of the two sides decide
                // the result.
                if (Battle_Action_Manager.Round > 15)
                {
                    BigInteger Player_HP_V = 0;
                    BigInteger Enemy_Hp_V = 0;
                    foreach (Battle_Character battle_Character in battle_Characters_CurBattle)
                    {
                        if (battle_Character.Cur_State == StateType.Alive)
                        {
                            if (battle_Character.Cur_BattleType == Character_BattleType.Player)
                            {
                                Player_HP_V += battle_Character.battle_Character_Info.Cur_HP;
                            }
                            else
                            {
                                Enemy_Hp_V += battle_Character.battle_Character_Info.Cur_HP;
                            }
                        }
                    }

                    // A tie goes to the player. For example, totals of 500 and 500 at round 16
                    // give a win.
                    if (Player_HP_V >= Enemy_Hp_V)
                    {
                        Battle_ing = false;
                        Win = true;
                        EndBattleFunction();
                        return;
                    }
                    else
                    {
                        Battle_ing = false;
                        Win = false;
                        EndBattleFunction();
                        return;
                    }

                }
            }
            else if (_battleTargetType == BattleTargetType.ShiLian)        //时间超过 防战
            {
                // In tower battles, going past round 20 counts as a loss.
                if (Battle_Action_Manager.Round > 20)
                {
                    Battle_ing = false;
                    Win = false;
                    EndBattleFunction();
                    return;
                }
            }
            else if (_battleTargetType == BattleTargetType.XuanShang
                || _battleTargetType == BattleTargetType.WorldBoss)
            {
                // In bounty and world boss battles, going past round 15 counts as a win;
                // settlement then reports the damage dealt.
                if (Battle_Action_Manager.Round > 15)
                {
                    Battle_ing = false;
                    Win = true;
                    EndBattleFunction();
                    return;
                }
            }
            else if (_battleTargetType == BattleTargetType.Ending)
            {
                // In final stage battles, going past round 50 counts as a loss.
                if (Battle_Action_Manager.Round > 50)
                {
                    Battle_ing = false;
                    Win = false;
                    EndBattleFunction();
                    return;
                }
            }
        }

        /// <summary>
        /// Settles a battle according to its mode. Every branch clears the combatant list and the
        /// action queue, and most then schedule either an automatic repeat or a map battle one
        /// second later.
        /// </summary>
        private void EndBattleFunction()
        {
            if (_battleTargetType == BattleTargetType.Map)
            {
                if (Win)
                {
                    //这里是战胜后加行数
                    BattleScenes.ZhenRong.GetMapRecorder.AddRound();
                }
                else
                {
                    // A lost map battle shows the loss panel before the prop check below runs.
                    UIManager.Instance.GetUIWindows<UIPanel_LoseBattle>().EnterThisPanel();

                    //后会有期道具使用
                    if (OverAllData_Controller.PlayerSetting_OnGame.HouHuiYao
                        && OverAllData_Controller.GameRecorder.GetPropNums(82) > 0
                        && BattleScenes.ZhenRong != null)
                    {
                        // Runs only when the player setting is on, at least one of prop 82 is held
                        // and a formation exists. One of that prop is then consumed.
                        BattleScenes.ZhenRong.GetMapRecorder.ReduceRound_1(100);

                        OverAllData_Controller.GameRecorder.ChangeProp(82,
                            1, false);
                    }
                    //胜败是兵家常事
                    OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.ZhanBai);
                }
                // Clearing happens after the results above are read, since they come from the
                // combatants.
                battle_Characters_CurBattle.Clear();
                ActionDataList.Clear();


                // CheckEndBattle always clears Battle_ing before calling this method, so the map
                // battle is scheduled.
                if (!Battle_ing)
                {
                    StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
                }

            }
            else if (_battleTargetType == BattleTargetType.JingJi)
            {
                if (Win)
                {
                    // The player is passed first on a win; on a loss the NPC is passed first. The
                    // score change is read before CulJiFen applies it.
                    int _XinYiMa = JingJiHelper.GetFenShuChange(OverAllData_Controller.Cha_Dic[1], NPC_Target);
                    //变动积分
                    JingJiHelper.CulJiFen(OverAllData_Controller.Cha_Dic[1], NPC_Target);

                    UIManager.Instance.GetUIWindows<UIPanel_WinBattle>()
                        .EnterThisPanelForJingJi(_XinYiMa, NPC_Target);

                }
                else
                {
                    int _XinYiMa = JingJiHelper.GetFenShuChange(NPC_Target, OverAllData_Controller.Cha_Dic[1]);
                    JingJiHelper.CulJiFen(NPC_Target, OverAllData_Controller.Cha_Dic[1]);

                    UIManager.Instance.GetUIWindows<UIPanel_LoseBattle>()
                        .EnterThisPanelForJingJi(_XinYiMa, NPC_Target);
                }
                battle_Characters_CurBattle.Clear();
                ActionDataList.Clear();


                // The automatic arena repeat needs the setting on and at least one of prop 89; one
                // is consumed for each repeat. Otherwise play goes back to map battles.
                if (!Battle_ing 
                    && OverAllData_Controller.PlayerSetting_OnGame.AutoTiaoZhan
                    && OverAllData_Controller.GameRecorder.GetPropNums(89) > 0)
                {

                    OverAllData_Controller.GameRecorder.ChangeProp(89,
                            1, false);
                    StartCoroutine(ExecuteAfterTime(1f, JingJiHelper.EnterBattle_JingJi));
                }
                else if (!Battle_ing)
                {
                    StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
                }

            }
            else if (_battleTargetType == BattleTargetType.XuanShang)
            {
                // Compares the bounty manager's BossIndex with this boss's PresetID. When they
                // differ, the generic result panels are shown and no damage figure appears.
                bool IsQiYa = OverAllData_Controller.GameRecorder.xuanShangManage.BossIndex == Cur_Boos.PresetID;

                // Find returns the first enemy slot that is not in the UnLoad state, which is the
                // boss in slot 3.
                Battle_Character battle_Character_enemy = battle_Characters_CurBattle.Find(a => a.Cur_State != StateType.UnLoad && a.Cur_BattleType == Character_BattleType.Enemy);

                BigInteger _AddDmage = 0;
                // Damage dealt is the boss's final max HP minus its current HP. For example, 8000
                // - 5000 = 3000. The damage stays 0 if no such enemy is found.
                if (battle_Character_enemy != null) _AddDmage = battle_Character_enemy.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) - battle_Character_enemy.battle_Character_Info.Cur_HP;
                // The damage is reported on both a win and a loss.
                JingJiHelper.XuanShangDamageToBoss(OverAllData_Controller.Cha_Dic[1], (double)_AddDmage, Cur_Boos.PresetID);

                if (Win)
                {
                    if(!IsQiYa) UIManager.Instance.GetUIWindows<UIPanel_WinBattle>().EnterForJieSuan();

                    else UIManager.Instance.GetUIWindows<UIPanel_WinBattle>()
                        .EnterThisPanelForXuanShang(_AddDmage);
                }
                else
                {
                    if (!IsQiYa) UIManager.Instance.GetUIWindows<UIPanel_LoseBattle>().EnterForEmpty();
                    else UIManager.Instance.GetUIWindows<UIPanel_LoseBattle>()
                        .EnterThisPanelForXuanShang(_AddDmage);
                }
                battle_Characters_CurBattle.Clear();
                ActionDataList.Clear();


                // The automatic bounty repeat consumes one of prop 90 each time, in the same way
                // as the arena repeat.
                if (!Battle_ing
                    && OverAllData_Controller.PlayerSetting_OnGame.AutoXuanShang
                    && OverAllData_Controller.GameRecorder.GetPropNums(90) > 0)
                {

                    OverAllData_Controller.GameRecorder.ChangeProp(90,
                            1, false);
                    StartCoroutine(ExecuteAfterTime(1f, JingJiHelper.EnterBattle_XuanShang));
                }
                else if (!Battle_ing)
                {
                    StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
                }
            }
            else if (_battleTargetType == BattleTargetType.WorldBoss)
            {
                // Compares the world boss manager's BossIndex with this boss's PresetID, in the
                // same way as the bounty branch.
                bool IsQiYa = OverAllData_Controller.GameRecorder.worldBossManage.BossIndex == Cur_Boos.PresetID;

                Battle_Character battle_Character_enemy = battle_Characters_CurBattle.Find(a => a.Cur_State != StateType.UnLoad && a.Cur_BattleType == Character_BattleType.Enemy);

                BigInteger _AddDmage = 0;
                // Damage is measured from the shared HP at the start of the battle. For example,
                // 10000 - 7500 = 2500.
                if (battle_Character_enemy != null) _AddDmage = BossHP - battle_Character_enemy.battle_Character_Info.Cur_HP;

                //这里必有攻击
                if(_AddDmage <= 0)
                {
                    // The damage is raised to at least 1. For example, a battle that leaves the
                    // boss at 10000 of 10000 still reports 1.
                    _AddDmage = 1;
                }

                JingJiHelper.WorldBoss_DamageToBossForPlayer(_AddDmage);

                if (Win)
                {
                    if (!IsQiYa)
                    {
                        UIManager.Instance.GetUIWindows<UIPanel_WinBattle>()
                            .EnterForJieSuan();
                    }
                    else
                    UIManager.Instance.GetUIWindows<UIPanel_WinBattle>()
                        .EnterForWorldBoss(_AddDmage);
                }
                else
                {

                    if (!IsQiYa)
                    {
                        UIManager.Instance.GetUIWindows<UIPanel_LoseBattle>()
                            .EnterForEmpty();
                    }
                    else 
                    UIManager.Instance.GetUIWindows<UIPanel_LoseBattle>()
                        .EnterForWorldBoss(_AddDmage);
                }

                //杀死boss
                if (IsQiYa)
                {
                    // A dead boss calls KillBoss_Player, and any exception it throws is swallowed.
                    // A boss that is still alive instead has the damage passed to
                    // WorldBoss_DmageAfterPlayer.
                    if (battle_Character_enemy.Cur_State == StateType.Dead)
                    {
                        try
                        {
                            OverAllData_Controller.GameRecorder.worldBossManage.KillBoss_Player();
                        }
                        catch (Exception)
                        {
                        }
                    }else
                    {
                        JingJiHelper.WorldBoss_DmageAfterPlayer(_AddDmage);
                    }
                }


                battle_Characters_CurBattle.Clear();
                ActionDataList.Clear();

                // The automatic world boss repeat consumes one of prop 91 each time.
                if (!Battle_ing
                    && OverAllData_Controller.PlayerSetting_OnGame.AutoWorldBoss
                    && OverAllData_Controller.GameRecorder.GetPropNums(91) > 0)
                {
                    OverAllData_Controller.GameRecorder.ChangeProp(91,
                            1, false);
                    StartCoroutine(ExecuteAfterTime(1f, JingJiHelper.EnterBattleWorldBoss));
                }
                else if (!Battle_ing)
                {
                    StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
                }
            }
            else if (_battleTargetType == BattleTargetType.ShiLian)
            {

                ShiLian_Manger _ShiLian_Manger = OverAllData_Controller.GameRecorder.GetShiLianManager();

                // The lists are cleared before the win or loss handling here, since this branch
                // reads nothing from the combatants.
                battle_Characters_CurBattle.Clear();
                ActionDataList.Clear();
                if (Win)
                {
                    //胜利触发
                    _ShiLian_Manger.WinBattle();

                    // After a win, the tower continues only when auto-battle is on and CheckPiLao
                    // passes; otherwise play returns to map battles.
                    if (BattleManagerCenter.Instance.Battle_ing == false
                        && OverAllData_Controller.PlayerSetting_OnGame.AutoShiLianBattle)
                    {
                        //如果自动也满足塔的条件走
                        if (BattleManagerCenter.Instance.Battle_ing == false
                        && OverAllData_Controller.PlayerSetting_OnGame.AutoShiLianBattle
                        && _ShiLian_Manger.CheckPiLao())
                        {
                            StartCoroutine(ExecuteAfterTime(1f, _ShiLian_Manger.OpenShiLian));
                        }
                        else
                        {
                            StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
                        }
                    }
                    else
                    {
                        StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
                    }
                }
                else
                {
                    // After a loss, the tower continues only when auto-battle is on,
                    // StopWhenShiLianDefend is false and CheckPiLao passes.
                    _ShiLian_Manger.LoseBattle();
                    //失败也触发
                    if (BattleManagerCenter.Instance.Battle_ing == false
                        && OverAllData_Controller.PlayerSetting_OnGame.AutoShiLianBattle)
                    {
                        //失败后检测是否设定模式了
                        if(BattleManagerCenter.Instance.Battle_ing == false
                            && OverAllData_Controller.PlayerSetting_OnGame.AutoShiLianBattle)
                        {
                            //如果设定了必须自动防战行如死灰
                            if (OverAllData_Controller.PlayerSetting_OnGame.StopWhenShiLianDefend ==false
                                && _ShiLian_Manger.CheckPiLao())
                            {
                                StartCoroutine(ExecuteAfterTime(1f, _ShiLian_Manger.OpenShiLian));
                            }
                            else
                            {
                                StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
                            }
                        }
                        else
                        {
                            StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
                        }
                    }
                    else
                    {
                        StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
                    }

                }
            }
            else if (_battleTargetType == BattleTargetType.Ending)
            {
                ZhongJuManager _ZhongJuManager = OverAllData_Controller.GameRecorder.GetZhongJu();
                battle_Characters_CurBattle.Clear();
                ActionDataList.Clear();
                if (Win)
                {
                    // A win advances the stage index. The panel receives 0 while the index is
                    // below 6 and 37 from then on.
                    _ZhongJuManager.CurZhongJuIndex++;

                    if (_ZhongJuManager.CurZhongJuIndex < 6)
                    {
                        UIManager.Instance.GetUIWindows<UIPanel_ShowGetProp>().
                        EnterThisPanel(ZhongJuManager.PropRecorder, 0);
                    }
                    else
                    {
                        UIManager.Instance.GetUIWindows<UIPanel_ShowGetProp>().
                        EnterThisPanel(ZhongJuManager.PropRecorder, 37);
                    }

                    // The reward in PropRecorder is added after the panel is opened.
                    OverAllData_Controller.GameRecorder.ChangeProp(ZhongJuManager.PropRecorder, true);
                }

                // Win or lose, play goes back to map battles after one second.
                StartCoroutine(ExecuteAfterTime(1f, EnterBattleForMap));
            }

        }

        /// <summary>
        /// Waits the given time and then invokes the method. Stop cancels it before it fires, so a
        /// new battle entry replaces any scheduled one.
        /// </summary>
        private IEnumerator ExecuteAfterTime(float time, Action methodToExecute)
        {
            // 等待指定的时间
            yield return new WaitForSeconds(time);

            // 执行传递的方法
            methodToExecute?.Invoke();
        }

        /// <summary>
        /// Every Enter method calls this before seeding. It stops this component's coroutines,
        /// including any wait inside ExcuteAction or EndAttackingIE, and then stops every battle
        /// slot.
        /// </summary>
        public void Stop()
        {
            StopAllCoroutines();
            BattleScenes.StopAll();
        }
    }
}
