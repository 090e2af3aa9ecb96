/*
 * Each ZhenShe level on the target adds Base, which is 10, percent to the owner's damage for any
 * action type.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 目标每层震慑使伤害提升10%
    /// </summary>
    public class Entry_Skill_6 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_6; } }
        public override int Base { get { return 10; } }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // For example, 3 ZhenShe levels give 30.
            int bonus = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.ZhenShe)* Base;
            // A target without ZhenShe adds nothing to PercentAddition.
            if (bonus > 0)
            {
                damage_Recorder.PercentAddition.Add(bonus);
            }
        }
    }
}
