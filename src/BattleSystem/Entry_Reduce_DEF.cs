/*
 * This round-limited debuff shows a floating label and lowers DEF by the entry's level. Removal
 * calls ChangeProprtyValue again with the last argument true to return it.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Reduce_DEF : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Reduce_DEF;
        public override bool RoundLimit => true;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("防御降低", 0, ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            // The third argument is true and the last is false. These must stay matched with the
            // removal call so the DEF change cancels out.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF, entryRecord.Level, true, false);

        }

        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            // Removal uses the current Level and skips the base hook.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF, entryRecord.Level, true, true);
        }


    }
}
