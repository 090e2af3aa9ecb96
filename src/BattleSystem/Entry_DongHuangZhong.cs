/*
 * After its holder is hit, grants the holder a defense entry that scales with this entry's level.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_DongHuangZhong : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.DongHuangZhong; }
        public override int Base => 3;
        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
            // The new entry's level is this Level times Base (3), so level 4 gives 12, and its
            // stay length is copied from this record.
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Add_DEF, entryRecord.Level * Base, entryRecord.StayRound);
        }
    }
}
