/*
 * This round-limited debuff shows a floating label and lowers MingZhong by the entry's level.
 * Removal reverses the change using the same level.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Reduce_MingZhong : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Reduce_MingZhong;
        public override bool RoundLimit => true;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("命中降低", 0, ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            // Example: level 20 lowers MingZhong by 20 (third argument true, last false). Removal
            // passes true as the last argument.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, entryRecord.Level, true, false);
        }

        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            // No base call here, and Level is read at removal time.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, entryRecord.Level, true, true);
        }

    }
}
