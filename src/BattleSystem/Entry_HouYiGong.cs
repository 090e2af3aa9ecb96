/*
 * Gives attacks where MZ is false a level-based chance to set MZ, at the cost of a damage penalty.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_HouYiGong : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.HouYiGong; }
        public override string ReturnEntryDescription(EntryRecord entryRecord)
        {
            // The two numbers are the chance and the size of the penalty, shown as a positive
            // value.
            string result = string.Format(FrameWorkHelper.TextHelper.GetTureText(this.EntryName_Des), 10 + (5 * entryRecord.Level), 80 - (entryRecord.Level * 4));
            return result;
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // Range(1, 101) yields 1 to 100, so the chance is exactly 10+5*Level percent; level 2
            // gives 20.
            if (!damage_Recorder.MZ && UnityEngine.Random.Range(1, 101) <= (10 + (5 * entryRecord.Level)))
            {
                damage_Recorder.MZ = true;
                // The added value is negative, so level 2 gives 8-80 = -72.
                damage_Recorder.PercentAddition.Add((entryRecord.Level * 4) - 80);
            }
        }
    }
}
