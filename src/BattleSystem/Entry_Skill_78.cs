/*
 * On every hit, of any action type, the attacker's final MingZhong value is added to the damage
 * percent additions when it is positive.
 */
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_78 被动命中加成
    /// </summary>
    public class Entry_Skill_78 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_78; } }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            var value = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.MingZhong);
            if (value > 0)
            {
                // The int cast drops any fraction, and a MingZhong of 0 or below adds no entry at
                // all.
                damage_Recorder.PercentAddition.Add((int)value);
            }
        }
    }
}
