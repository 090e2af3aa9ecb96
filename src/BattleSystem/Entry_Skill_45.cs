/*
 * Incoming damage is lowered in proportion to the owner's missing HP by adding a negative value to
 * the recorder's PercentAddition; holding Skill_1028 doubles the cut.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 按已损失生命比例减免伤害，最多33%，奠基时翻倍
    /// </summary>
    public class Entry_Skill_45 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_45; } }
        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            int foundationLevel = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1028);
            float v = Behiter.battle_Character_Info.GetHP_Percent;
            // The cast truncates: at 40% HP, (1-0.4)*100 is about 60, and dividing by 3 gives
            // about 20.
            int reduction = (int)((1 - v) * 100);
            reduction = reduction / 3;
            // The cap applies before doubling, so with Skill_1028 the reduction can reach 66.
            if (reduction > 33)
            {
                reduction = 33;
            }
            if (foundationLevel > 0)
            {
                reduction *= 2;
            }
            // At full HP reduction is 0, so no entry is added.
            if (reduction > 0)
            {
                damage_Recorder.PercentAddition.Add(-reduction);
            }
        }
    }
}
