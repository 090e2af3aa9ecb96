/*
 * Defines the shared base for entry behaviours. Each concrete subclass names its EntryNameEnum,
 * sets flags that the round-end pass in EntryTrriger reads, and overrides only the hooks it needs.
 * Every hook here has an empty body, so a subclass that calls base gets no extra effect. The base
 * class holds no instance fields, so hooks read level and remaining rounds from the EntryRecord
 * passed in. Display text comes from TextHelper, using keys built from the enum name. EntryMask
 * separately pairs an entry name with a count.
 */
using System;
using System.Numerics;
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    [Serializable]
    public class EntryMask
    {
        public EntryNameEnum EntryName;
        /// <summary>
        /// BigInteger lets the count exceed the int and long ranges.
        /// </summary>
        public BigInteger Count;

        public EntryMask(EntryNameEnum _entryNameEnum, BigInteger _count)
        {
            EntryName = _entryNameEnum;
            Count = _count;
        }
    }

    public abstract class EntryMotherClass
    {
        public abstract EntryNameEnum EntryName { get; }
        public virtual string IconName { get => ""; }

        /// <summary>
        /// Builds the key "Entry_Name_" plus the enum name and translates it. For example, ZhenFa_7
        /// looks up "Entry_Name_ZhenFa_7".
        /// </summary>
        public string EntryName_CHS
        {
            get
            {
                return TextHelper.GetTureText($"Entry_Name_{EntryName.ToString()}");
            }
        }

        /// <summary>
        /// Read by EntryTrriger.Trriger_WhenRoundEnd. When true, StayRound drops by one at each
        /// round end, and the record is removed once it falls below 1.
        /// </summary>
        public virtual bool RoundLimit { get => false; }
        /// <summary>
        /// Read in the same round-end pass. When true, a new level-1 record with this entry's name
        /// is handed to RemoveEntry at every round end.
        /// </summary>
        public virtual bool RoundReuceLevel { get => false; }
        public virtual bool RoundActionRemove { get => false; }
        public virtual bool RoundEndRemove { get => false; }
        public virtual bool Can_Collapse { get => false; }

        /// <summary>
        /// Returns the key itself, not translated text. string.Format with no arguments leaves the
        /// interpolated "Entry_Des_" plus enum name unchanged. ReturnEntryDescription translates it
        /// later.
        /// </summary>
        public string EntryName_Des
        {
            get
            {
                return string.Format($"Entry_Des_{EntryName.ToString()}");
            }
        }

        /// <summary>
        /// FindAllGoodOrBad filters records by this value. Subclasses that don't override it fall
        /// under Default.
        /// </summary>
        public virtual EntryGoodBad EntryGoodBad
        {
            get
            {
                return EntryGoodBad.Default;
            }
        }

        /// <summary>
        /// Uses a different key pattern from EntryName_CHS: "Entry_" plus the enum name plus
        /// "_Name".
        /// </summary>
        public string GetEntryName_True
        {
            get
            {
                return TextHelper.GetTureText($"Entry_{EntryName.ToString()}_Name");
            }
        }

        /// <summary>
        /// Multiplier for the level shown in the description's first placeholder.
        /// </summary>
        public virtual int Base
        {
            get
            {
                return 1;
            }
        }


        /// <summary>
        /// Fills {0} with Level times Base and {1} with StayRound in the translated template. For
        /// example, Level 3 with Base 5 shows 15. If formatting fails, for instance because the
        /// template uses {2}, the entry name is logged and the same exception is rethrown to the
        /// caller.
        /// </summary>
        public virtual string ReturnEntryDescription(EntryRecord entryRecord)
        {
            try
            {
                return string.Format(TextHelper.GetTureText(EntryName_Des), entryRecord.Level * Base, entryRecord.StayRound);
            }
            catch (Exception)
            {
                Debug.Log(EntryName);
                throw;
            }
            
        }

        /// <summary>
        /// Called by EntryTrriger.TrrigerWhenAddOrRemove when a record is added. WhenRemoveEntry
        /// below is the matching removal call.
        /// </summary>
        public virtual void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {

        }

        public virtual void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {

        }

        /// <summary>
        /// Called for each of the attacker's records by Trriger_WhenAttack_Cul_1.
        /// WhenBeAttack_Cul_1 is the target-side counterpart, called over the target's records.
        /// </summary>
        public virtual void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {

        }

        public virtual void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {

        }

        public virtual void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {

        }

        public virtual void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {

        }

        public virtual void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {

        }

        public virtual void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {

        }

        public virtual void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {

        }

        public virtual void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {

        }

        public virtual void WhenBeKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {

        }

        public virtual void WhenKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {

        }

        /// <summary>
        /// Trriger_CulMingZhong calls this over the attacker's records first. It then calls
        /// WhenBE_Attack_MingZhong over the target's records, and finally WhenAttack_MingZhong_1
        /// over the attacker's records again. All three share one MingZhong_Recorder.
        /// </summary>
        public virtual void WhenAttack_MingZhong(MingZhong_Recorder mingZhong_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {

        }

        public virtual void WhenAttack_MingZhong_1(MingZhong_Recorder mingZhong_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {

        }

        public virtual void WhenBE_Attack_MingZhong(MingZhong_Recorder mingZhong_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {

        }

        public virtual void WhenAttackCul_EnemyFanJi(FanJi_Recorder fanJi, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {

        }

        public virtual void WhenBe_AttackCul_FanJi(FanJi_Recorder fanJi, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {

        }

        public virtual void When_Cul_BaoJi(BaoJiRecorder baoJiRecorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {

        }

        /// <summary>
        /// Trriger_WhenCulFanShang runs this over all of the target's records before any record
        /// gets WhenCul_FanShang_2.
        /// </summary>
        public virtual void WhenCul_FanShang_1(FanShang_Recorder fanShang_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {

        }

        public virtual void WhenCul_FanShang_2(FanShang_Recorder fanShang_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {

        }

        public virtual void WhenCul_Fore_LianJi(ActionData actionData, EntryRecord entryRecord)
        {

        }

        public virtual void WhenCul_Fore_FanJi(ActionData actionData, EntryRecord entryRecord)
        {

        }

        public virtual void WhenAttackMiss(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {

        }

        public virtual void WhenBehitShanBi(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {

        }

        public virtual void WhenGain(EntryRecord entryRecord, Battle_Character Gainer, Battle_Character Be_Gainer)
        {

        }

        public virtual void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {

        }

        /// <summary>
        /// Fired on the recovering character's own records with the final recovered amount.
        /// WhenRecovery, by contrast, fires on the healer's records.
        /// </summary>
        public virtual void TrrigerWhenRecovery(EntryRecord entryRecord, Battle_Character Tatget, BigInteger FinalHuiFu)
        {

        }

        /// <summary>
        /// Damage is passed by ref. One record's change is what the next record sees, and records
        /// are visited from last to first.
        /// </summary>
        public virtual void WhenBeDamage(EntryRecord entryRecord, Battle_Character Target, ref BigInteger Damage, Damage_Recorder damage_Recorder = null)
        {

        }

        /// <summary>
        /// Receives a side rather than a character. The ZhenFa subclasses use it to select every
        /// current-battle character whose Cur_BattleType matches.
        /// </summary>
        public virtual void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {

        }
    }
}
