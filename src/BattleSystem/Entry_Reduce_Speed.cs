/*
 * This round-limited debuff lowers Speed by the entry's level, with a floating label on add.
 * Removal restores the same amount.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Reduce_Speed : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Reduce_Speed;
        public override bool RoundLimit => true;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("速度降低", 0, ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            // Here the third argument is false, where the other reduce entries pass true. The
            // removal call matches it with false.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Speed, entryRecord.Level, false, false);
        }

        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            // Both arguments mirror the add call except that the last is true, which undoes the
            // change.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Speed, entryRecord.Level, false, true);
        }
    }
}
