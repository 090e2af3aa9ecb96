/*
 * When its holder's attack misses, gives the holder an Add_MingZhong entry.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_HunYuanJinDou : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.HunYuanJinDou; }
        public override int Base => 2;
        public override void WhenAttackMiss(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenAttackMiss(entryRecord, damage_Recorder, Attacker, Behiter);
            // MZ is checked again inside the miss hook, so nothing is added if it reads true.
            if (!damage_Recorder.MZ)
            {
                // The level is 2 per level of this entry, so level 3 gives 6, with a stay value of
                // 3.
                Attacker.battle_Character_Info.AddEntry(EntryNameEnum.Add_MingZhong, Base * entryRecord.Level, 3);
            }
        }
    }
}
