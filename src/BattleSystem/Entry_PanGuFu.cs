/*
 * After each attack, puts Reduce_Recovery on the target with a level-based strength.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_PanGuFu : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.PanGuFu; }

        public override string ReturnEntryDescription(EntryRecord entryRecord)
        {
            // The text shows the same 15+5*Level value used below, plus the record's stay length.
            return string.Format(FrameWorkHelper.TextHelper.GetTureText(EntryName_Des),15+5*entryRecord.Level,entryRecord.StayRound);
        }
        /// <summary>
        /// Applies on every attack with no MZ or chance check. Level 3 gives 15+15 = 30, kept for
        /// this record's stay length.
        /// </summary>
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            //15+5P%
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_Recovery,(15+5*entryRecord.Level),entryRecord.StayRound);              
        }
    }
}
