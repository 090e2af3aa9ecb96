/*
 * Entry that raises MingZhong by the record's Level after floating text and the base add hook. It
 * is limited by rounds. Removal mirrors the add call with the last flag false and the same Level.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_Add_MingZhong : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Add_MingZhong;
        public override bool RoundLimit => true;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("命中提升",0, ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            // A level 20 record changes MingZhong by 20, since the value is used unscaled.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, entryRecord.Level, true, true);
        }
        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, entryRecord.Level, true, false);

        }
    }
}
