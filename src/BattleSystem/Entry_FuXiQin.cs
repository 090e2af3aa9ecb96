/*
 * Raises damage by the number of Bad-type entries on the target. After a hit where MZ is true, it
 * may place one random entry from EntryTrriger.entryNameEnums on the target.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_FuXiQin : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.FuXiQin; }
        public override string ReturnEntryDescription(EntryRecord entryRecord)
        {
            // Fills the text with 2*Level, the percent per bad entry, and 3*Level, the roll
            // threshold.
            return string.Format(FrameWorkHelper.TextHelper.GetTureText(this.EntryName_Des), 2 * entryRecord.Level, 3 * entryRecord.Level);
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // Each Bad entry on the target is worth 2*Level percent, so level 3 with four bad
            // entries gives 4*2*3 = 24.
            int percent = EntryTrriger.FindAllGoodOrBad(Behiter.battle_Character_Info._StateEntryList, EntryGoodBad.Bad).Count * 2 * entryRecord.Level;
            // With no bad entries, nothing is added to the list.
            if (percent > 0)
            {
                damage_Recorder.PercentAddition.Add(percent);
            }

        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Range(0, 101) yields 0 to 100, so level 2 passes on 0 to 5, which is 6 of 101
            // outcomes. The roll is drawn before MZ is checked, so a number is consumed on every
            // call.
            if (UnityEngine.Random.Range(0, 101) < 3 * entryRecord.Level && damage_Recorder.MZ)
            {
                Behiter.battle_Character_Info.AddEntry(FrameWorkHelper.ToolClass.GetRandomObjectInList(EntryTrriger.entryNameEnums), 1, 0);
            }
        }
    }
}
