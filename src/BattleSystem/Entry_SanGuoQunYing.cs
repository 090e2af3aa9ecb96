/*
 * Raises damage the more of the target's HP is missing.
 */
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_SanGuoQunYing : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.SanGuoQunYing; }

        public override string ReturnEntryDescription(EntryRecord entryRecord)
        {
            // Shows the divisor 4 - 0.5*Level as a double, so level 2 shows 3.
            return string.Format(FrameWorkHelper.TextHelper.GetTureText(this.EntryName_Des), 4 - (entryRecord.Level * 0.5));
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            // The missing HP percent, truncated to int, is divided by that divisor. A target at
            // 40% with level 2 gives 60/3 = 20.
            int num = (int)((100 - (int)(Behiter.battle_Character_Info.GetHP_Percent * 100f)) / (4d - entryRecord.Level * 0.5));
            // A target at full HP gives zero and adds nothing.
            if (num > 0)
            {
                damage_Recorder.PercentAddition.Add(num);
            }

            // The base hook runs only after the bonus has been added to the list.
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
        }
    }
}
