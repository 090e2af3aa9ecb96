/*
 * Each hit on a target whose HP percentage is below 0.5 gets +100 in its damage percent additions,
 * for any action type.
 */
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_68 狂战士  
    /// </summary>
    public class Entry_Skill_68 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_68; } }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // The comparison is strict: a target at exactly 0.5 gets no bonus.
            if (Behiter.battle_Character_Info.GetHP_Percent < 0.5f)
            {
                damage_Recorder.PercentAddition.Add(100);
            }
        }
    }
}
