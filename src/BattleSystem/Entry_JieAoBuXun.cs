/*
 * After a hit where MZ is true, may place one random entry from EntryTrriger.entryNameEnums on the
 * target.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_JieAoBuXun : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.JieAoBuXun; }
        public override int Base => 20;
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {

            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Range(0, 101) yields 0 to 100 against 20*Level, so level 2 passes on 0 to 39, which
            // is 40 of 101 outcomes. Level 6 and above always passes.
            if (UnityEngine.Random.Range(0, 101) < (Base * entryRecord.Level) && damage_Recorder.MZ)
            {
                Behiter.battle_Character_Info.AddEntry(FrameWorkHelper.ToolClass.GetRandomObjectInList(EntryTrriger.entryNameEnums), 1, 0);
            }

        }
    }
}
