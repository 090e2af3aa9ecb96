/*
 * Holds a combatant's live battle numbers: HP, shield, SP, entries and mark counters, with
 * BattleData_Manager supplying final stats. Initailharacter resets them from a Character.
 * BeAttacker takes a Damage_Recorder from an attack and routes it to ReduceHP, the animations,
 * lifesteal, reflect, counterattack and EntryTrriger hooks. ReduceHP and RecoveryHP keep HP
 * between 0 and max HP, and both can lead to Dead. Dead sets the state, drops loot and asks
 * BattleManagerCenter to check for the end of battle. Each change refreshes the info UI on the
 * owning Battle_Character, so that UI must exist.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using System.Numerics;

namespace SyviTec.BattleSystem
{
    public class Battle_Character_Info : MonoBehaviour
    {
        public Battle_Character Battle_Character;
        Character Cur_Cha;
        [SerializeField]
        public BattleData_Manager BattleData_Manager;
        public List<EntryRecord> _StateEntryList;
        public int SP = 0;
        public BigInteger Cur_HP;
        public BigInteger HuDun = 0;
        public int MaxSP = 0;
        /// <summary>
        /// Named counters. AddMark keeps one counter per EntryNameEnum by merging into an existing
        /// one.
        /// </summary>
        public List<EntryMask> Mark;
        void Awake()
        {
            _StateEntryList = new List<EntryRecord>();
            this.Battle_Character = GetComponent<Battle_Character>();
            Mark = new List<EntryMask>();
        }

        public void Initailharacter(Character character)
        {
            this.Cur_Cha = character;
            // Stats are loaded first because the final HP read at the end comes from this manager.
            this.BattleData_Manager.InitailForBattle(Cur_Cha);
            this._StateEntryList.Clear();
            Mark.Clear();
            this.HuDun = 0;
            // Every battle starts with 30 SP, and Sp_Change caps SP at 101.
            this.SP = 30;
            this.MaxSP = 101;
            foreach (EntryRecord records in this.Cur_Cha.BattleEntry)
            {
                // Entries go through AddEntry, so collapsible ones merge, triggers fire and copies
                // are stored instead of the character's own records.
                this.AddEntry(records.CopyNew());
            }
            // Read after the entries are added, so it takes whatever final HP the manager reports
            // at that point.
            this.Cur_HP = this.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
        }

        public float GetHP_Percent
        {
            get
            {
                // Ratio of current HP to final max HP, worked out by NumsHelper from the two
                // BigInteger values.
                return NumsHelper.DivideToFloat_Biginteger(this.Cur_HP, BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP));
            }
        }
        

        public BigInteger GetMarkCount(EntryNameEnum entryNameEnum)
        {
            // Returns the first matching counter, or 0 when the name has no mark yet.
            foreach (EntryMask entryMask in Mark)
            {
                if (entryMask.EntryName == entryNameEnum)
                {
                    return entryMask.Count;
                }
            }
            return 0;
        }

        public void AddMark(EntryNameEnum entryNameEnum, BigInteger Count)
        {
            // A count of zero is ignored. A negative count subtracts, and a counter is never
            // removed here. Adding 3 and then 2 of one name gives 5.
            if (Count == 0)
                return;
            foreach (var entryMask in Mark)
            {
                if (entryMask.EntryName == entryNameEnum)
                {
                    entryMask.Count += Count;
                    return;
                }
            }
            Mark.Add(new EntryMask(entryNameEnum, Count));
        }

        public void  Sp_Change(int Value, bool Add = true)
        {
            if (Add)
            {
                this.SP += Value;
            }
            else
            {
                this.SP -= Value;
            }

            // Clamped to 0..MaxSP. With SP 95 and MaxSP 101, +10 gives 101, and 5 with Add false
            // gives 90.
            if (this.SP < 0)
            {
                this.SP = 0;
            }
            if (this.SP > this.MaxSP)
            {
                this.SP = this.MaxSP;
            }
            this.Battle_Character.Battle_InfoShow_UI.RefreBloodAndNuQi();
        }

        public void SP_Clear()
        {
            this.SP = 0;
            this.Battle_Character.Battle_InfoShow_UI.RefreBloodAndNuQi();
        }

        internal void HuDun_Add(BigInteger huDun)
        {
            this.HuDun += huDun;
            // Shields stack with no cap, and the amount is shown in white with a plus sign.
            this.Battle_Character.Battle_InfoShow_UI.ShowString("+" + ToolClass.TranslateNumsToSuoXie(huDun), 0, ShowStringType.White);
            this.Battle_Character.Battle_InfoShow_UI.RefreBloodAndNuQi();
        }

        public void AddEntry(EntryRecord entryRecord)
        {
            AddEntryToEntryList(_StateEntryList, entryRecord);
            this.Battle_Character.Battle_InfoShow_UI.RefreshEntry();
        }

        public void AddEntry(EntryNameEnum entryNameEnum, int Level, int StayRound = 0)
        {
            this.AddEntry(new EntryRecord(entryNameEnum, Level, StayRound));
        }

        private void AddEntryToEntryList(List<EntryRecord> entryRecordsList, EntryRecord entryRecord)
        {
            bool Used = false;
            // Collapsible entries merge by name. An existing level 2 plus an incoming level 3
            // leaves one entry at level 5, and no new record is stored.
            if (entryRecord.GetReflection().Can_Collapse)
            {
                foreach (var entryItem in entryRecordsList)
                {
                    if (entryItem.EntryNameEnum == entryRecord.EntryNameEnum)
                    {
                        Used = true;
                        entryItem.Level += entryRecord.Level;
                        // The trigger receives the incoming record, not the merged one.
                        EntryTrriger.TrrigerWhenAddOrRemove(entryRecord, this, true);
                        return;
                    }
                }
            }
            if (Used == false)
            {
                // A copy is stored, so the caller's record stays separate from the list; the
                // trigger still receives the caller's record.
                entryRecordsList.Add(entryRecord.CopyNew());
                EntryTrriger.TrrigerWhenAddOrRemove(entryRecord, this, true);
            }
        }

        public void RemoveEntry(EntryRecord entryRecord)
        {
            if (entryRecord.GetReflection().Can_Collapse)
            {
                foreach (var entryItem in _StateEntryList)
                {
                    if (entryItem.EntryNameEnum == entryRecord.EntryNameEnum)
                    {
                        // Lowers the level by the given amount, and the entry leaves the list at 0
                        // or below. The return right after the removal stops the foreach from
                        // moving on over the changed list.
                        entryItem.Level -= entryRecord.Level;
                        if (entryItem.Level <= 0)
                        {
                            _StateEntryList.Remove(entryItem);
                        }
                        EntryTrriger.TrrigerWhenAddOrRemove(entryRecord, this, false);
                        return;
                    }
                }
            }
            else
            {
                // Non-collapsible entries are removed by List.Remove's equality match on the given
                // record.
                _StateEntryList.Remove(entryRecord);
                EntryTrriger.TrrigerWhenAddOrRemove(entryRecord, this, false);
            }
            this.Battle_Character.Battle_InfoShow_UI.RefreshEntry();

        }

        public void BeAttacker(Battle_Character Attaker, Damage_Recorder damage_Recorder)
        {
            // Only a hit (MZ) with positive damage hurts. A hit with zero or less damage takes
            // neither branch.
            if (damage_Recorder.MZ && damage_Recorder.FinalDamage > 0)
            {
                this.ReduceHP(damage_Recorder.FinalDamage, damage_Recorder.BaoJi ? "暴击" : "", Attaker, damage_Recorder);
                if (Attaker != null)
                {
                    // Credits the recorder's FinalDamage. ReduceHP gets the value as a copy, so
                    // its reductions and the shield do not change the credited amount.
                    Attaker.TotalyDamge += damage_Recorder.FinalDamage;
                }
                // The defender gains 10 SP for every damaging hit.
                this.Sp_Change(10, true);
                // Hit animations play only while the defender still has HP, and the knock-back
                // also needs an attacker.
                if (this.Cur_HP >= 1)
                {
                    this.Battle_Character.battle_Character_Anim.BeHitAnim_RedBack();
                    if (Attaker != null)
                    {
                        this.Battle_Character.battle_Character_Anim.BeHitAnim_Back();
                    }
                    
                }
                // Lifesteal, reflect and after-attack triggers need an attacker, so damage with no
                // source skips them.
                if (Attaker != null)
                {
                    damage_Recorder.CulXiXue(Attaker, this.Battle_Character);
                    damage_Recorder.CulFanShang(this.Battle_Character, Attaker);
                    EntryTrriger.Trriger_AfterAttack(Attaker, this.Battle_Character, damage_Recorder);
                    EntryTrriger.Trriger_After_BE_Attack(Attaker, this.Battle_Character, damage_Recorder);
                }

            }
            else if(!damage_Recorder.MZ)
            {
                this.Battle_Character.Battle_InfoShow_UI.ShowString("Miss", 0, ShowStringType.normal);
                if (Attaker != null)
                {
                    EntryTrriger.TrrigerWhenShanBi(Attaker,this.Battle_Character, damage_Recorder);
                }
            }
            // The counterattack check runs after hits and misses alike. It needs the defender to
            // still be Alive and the current action to be a common attack. Attaker may be null
            // here.
            if (this.Battle_Character.Cur_State == StateType.Alive && MonoSingleton<BattleManagerCenter>.Instance.CurrentAction != null && MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType == ActionType.CommonAttack)
            {
                damage_Recorder.CulFanJi(this.Battle_Character, Attaker);
            }
        }




        /// <summary>
        /// value的正负，与基础增益绝对值配合起来，计算出实际加成比例。
        /// </summary>
        public void RecoveryHP(BigInteger Value)
        {
            try
            {
                // Dead characters cannot be healed. Any exception from this check is caught and
                // ignored, and healing goes ahead.
                if (this.Battle_Character.Cur_State == StateType.Dead)
                {
                    return;
                }
            }
            catch
            {
            }

            // Heal multiplier in percent. A recovery base of 50 gives 150, so Value 200 heals 300.
            // A base of -150 clamps to 0 and heals nothing. The division by 100 truncates toward
            // zero.
            BigInteger base_Value = BattleData_Manager.GetData(PropertyTypeEnum.Recovery).True_Base_Value + 100;
            if (base_Value < 0)
            {
                base_Value = 0;
            }
            BigInteger Final_Value = Value * base_Value / 100;
            // The trigger sees the scaled amount before HP changes.
            EntryTrriger.TrrigerWhenRecoveryHP_Self(this.Battle_Character, Final_Value);
            this.Cur_HP += Final_Value;
            // A negative HP result stops at 0 and counts as a death.
            if (this.Cur_HP > BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP))
            {
                this.Cur_HP = BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
            }
            else if (this.Cur_HP < 0)
            {
                this.Cur_HP = 0;
                this.SP_Clear();
                Dead(null);
            }
            this.Battle_Character.Battle_InfoShow_UI.RefreBloodAndNuQi();
            // The heal text shows the scaled amount even when the max-HP cap cut the heal short.
            this.Battle_Character.Battle_InfoShow_UI.ShowRecovery((float)Final_Value, ShowStringType.ZhiLiao);
        }

        public void ReduceHP(BigInteger Value, string Fore = null, Battle_Character DamageFrom = null, Damage_Recorder damage_Recorder = null)
        {
            //判断是否被减伤
            EntryTrriger.TrrigerWhenBedamage(this.Battle_Character, ref Value, damage_Recorder);
            //判断是否有护盾
            if (HuDun > 0)
            {
                // Value here is already the result of the reduction trigger, which takes it by
                // ref. A shield at least as large absorbs all of it, and the method returns
                // without touching HP. For shield 30 against 100, the white text shows 100, the
                // shield empties and 70 reaches HP.
                if (HuDun >= Value)
                {
                    this.HuDun -= Value;
                    this.Battle_Character.Battle_InfoShow_UI.ShowString(Fore + "-" + ToolClass.TranslateNumsToSuoXie(Value), 0, ShowStringType.White);
                    return;
                }
                else
                {
                    this.Battle_Character.Battle_InfoShow_UI.ShowString(Fore + "-" + ToolClass.TranslateNumsToSuoXie(Value), 0, ShowStringType.White);
                    Value -= HuDun;
                    this.HuDun = 0;
                }
            }

            this.Cur_HP -= Value;
            string Str = ToolClass.TranslateNumsToSuoXie(Value);
            // The red text shows only the part past the shield, with the Fore prefix and no minus
            // sign.
            this.Battle_Character.Battle_InfoShow_UI.ShowString(Fore + Str, 0, ShowStringType.Red);
            // HP is floored at 0, SP is emptied, and Dead receives the damage source, which may be
            // null.
            if (this.Cur_HP <= 0)
            {
                this.Cur_HP = 0;
                this.SP_Clear();
                Dead(DamageFrom);
                
            }
            this.Battle_Character.Battle_InfoShow_UI.RefreBloodAndNuQi();
        }

        public void Dead(Battle_Character Damage_Form)
        {
            // Guard so a second lethal hit or heal does not repeat the death effects, loot or kill
            // trigger.
            if (this.Battle_Character.Cur_State == StateType.Dead)
            {
                return;
            }
            this.Battle_Character.SetState(StateType.Dead);
            this.Battle_Character.battle_Character_Anim.DeadAnim();
            // Loot drops only for enemies, and only in map battles.
            if (this.Battle_Character.Cur_BattleType == Character_BattleType.Enemy && MonoSingleton<BattleManagerCenter>.Instance._battleTargetType == BattleTargetType.Map)
            {    //如果有掉落物，试着掉落。
                MonoSingleton<UIManager>.Instance.GetUIWindows<UI.UIPanel_DropProp>().Dropprop(Cur_Cha.GetDropProp(), this.Battle_Character.HeiQuan.transform.position);
            }

            // The kill trigger gets the source, which is null for deaths from RecoveryHP.
            EntryTrriger.Trriger_WhenKill(Damage_Form, this.Battle_Character);
            // Each death asks BattleManagerCenter to check whether the battle is over.
            MonoSingleton<BattleManagerCenter>.Instance.CheckEndBattle();
        }

    }

}
