/*
 * After any attack on a target carrying LiuXie, one immediate bleed tick is dealt, scaled by the
 * level through the value Entry_LiuXie computes, and credited to the attacker.
 */
using FrameWorkHelper;
using System.Numerics;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 攻击后按目标流血层数立即结算一次流血伤害
    /// </summary>
    public class Entry_Skill_54 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_54; } }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            int bleedLevel = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList,EntryNameEnum.LiuXie);
            if (bleedLevel < 1)
                return;
            // This temporary record at the target's level is built only to reach the Entry_LiuXie
            // instance; it is not added to the target.
            EntryRecord entryRecord1 = new EntryRecord(EntryNameEnum.LiuXie, bleedLevel);
            // GetTrrigerValue is multiplied by bleedLevel, so a value of 50 at level 3 gives 150.
            BigInteger damage = (entryRecord1.GetReflection() as Entry_LiuXie).GetTrrigerValue(entryRecord1, Behiter) *  bleedLevel;
            Behiter.battle_Character_Info.ReduceHP(damage, "流血-", Attaker);
        }
    }
}
