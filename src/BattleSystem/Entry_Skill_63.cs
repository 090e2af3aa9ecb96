/*
 * After the holder evades a hit, its ATK is raised by 8% of its current final ATK and a text popup
 * is shown.
 */
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_63 基础攻击力提升
    /// </summary>
    public class Entry_Skill_63 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_63; } }

        public override void WhenBehitShanBi(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenBehitShanBi(entryRecord, damage_Recorder, Attacker, Behiter);

            // Final ATK 250 gives 250 * 8 / 100 = 20, which is passed as a double with false as
            // the third argument, where Skill_62 passes true for its MingZhong change.
            var value = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK) * 8 / 100;
            Behiter.Battle_InfoShow_UI.ShowString("攻击提升", 0, ShowStringType.normal);
            Behiter.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, (double)value, false, true);
        }
    }
}
