/*
 * On every attack, with no action-type check, the attacker's final ShanBi value is added to the
 * damage percent additions.
 */
using FrameWorkHelper;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_66 山河社稷图
    /// </summary>
    public class Entry_Skill_66 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_66; } }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            var shanBi = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ShanBi);
            if (shanBi > 0)
            {
                // A ShanBi of zero or below adds nothing; if the value has a fraction, the int
                // cast drops it, so 37.9 becomes 37.
                damage_Recorder.PercentAddition.Add((int)shanBi);
            }
        }
    }
}
