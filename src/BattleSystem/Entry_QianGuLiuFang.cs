/*
 * After a hit where MZ is true, may place LiuXie at level 1 on the target.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_QianGuLiuFang : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.QianGuLiuFang; }
        public override int Base => 15;
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            // Rolls run 1 to 100 against a strict 15*Level, so level 2 passes on 1 to 29. Level 7
            // and above always passes.
            if (UnityEngine.Random.Range(1, 101) < (Base * entryRecord.Level) && damage_Recorder.MZ)
            {
                Behiter.battle_Character_Info.AddEntry(new EntryRecord(EntryNameEnum.LiuXie, 1, 0));
            }
        }
    }
}
