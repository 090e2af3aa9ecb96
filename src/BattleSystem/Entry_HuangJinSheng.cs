/*
 * After a hit where MZ is true, places Reduce_Speed on the target.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_HuangJinSheng : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.HuangJinSheng; }
        public override int Base => 5;
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            if (damage_Recorder.MZ)
            {
                // The new entry's level is Base (5) times this Level, so level 3 gives 15, and it
                // keeps this record's stay length.
                Behiter.battle_Character_Info.AddEntry(new EntryRecord(EntryNameEnum.Reduce_Speed, Base * entryRecord.Level, entryRecord.StayRound));
            }
        }
    }
}
