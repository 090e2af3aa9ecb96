/*
 * Whenever the owner is attacked or dodges an attack, the attacker has a 30% chance to gain one
 * MeiHuo level. The two hooks roll independently of each other.
 */
using System;
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 每次受到攻击或闪避攻击时30%对攻击者施加1层魅惑
    /// </summary>
    public class Entry_Skill_44 : EntryMotherClass
    {

        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_44; } }
        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
            // Range(1,101) yields 1 to 100, so 30 of the 100 values succeed.
            if (UnityEngine.Random.Range(1, 101) <= 30)
            {
                Attaker.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 1);
            }

        }
        /// <summary>
        /// This hook takes the recorder before the characters, unlike AfterBeAttack.
        /// </summary>
        public override void WhenBehitShanBi(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenBehitShanBi(entryRecord, damage_Recorder, Attacker, Behiter);
            if (UnityEngine.Random.Range(1, 101) <= 30)
            {
                Attacker.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 1);
            }

        }
    }
}
