/*
 * After a hit where MZ is true, may place MaBi at level 1 on the target.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_LeiGongChui : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.LeiGongChui; }
        public override int Base => 3;
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Rolls run 1 to 100 against a strict threshold of 3*Level. Level 3 passes on 1 to 8,
            // which is 8 in 100, and level 1 passes only on 1 and 2.
            if (UnityEngine.Random.Range(1, 101) < (Base * entryRecord.Level) && damage_Recorder.MZ)
            {
                Behiter.battle_Character_Info.AddEntry(new EntryRecord(EntryNameEnum.MaBi, 1, 0));
            }
        }
    }
}
