/*
 * After a hit where MZ is true, may place MeiHuo at level 1 on the target.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_QingGuoQingCheng : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.QingGuoQingCheng; }
        public override int Base => 12;
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            // Rolls run 1 to 100 against a strict 12*Level, so level 3 passes on 1 to 35. Level 9
            // and above always passes.
            if (UnityEngine.Random.Range(1, 101) < (Base * entryRecord.Level) && damage_Recorder.MZ)
            {
                Behiter.battle_Character_Info.AddEntry(new EntryRecord(EntryNameEnum.MeiHuo, 1, 0));
            }
        }
    }
}
