/*
 * After a hit where MZ is true, may place MeiHuo at level 1 on the target.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_KunLunJing : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.KunLunJing; }
        public override int Base => 6;
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            // Rolls run 1 to 100 against a strict test, so level 2 (threshold 12) passes on 1 to
            // 11, which is 11 in 100.
            if (UnityEngine.Random.Range(1, 101) < (Base * entryRecord.Level) && damage_Recorder.MZ)
            {
                Behiter.battle_Character_Info.AddEntry(new EntryRecord(EntryNameEnum.MeiHuo, 1, 0));
            }
        }
    }
}
