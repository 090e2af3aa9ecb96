/*
 * When the entry is added to a character, raises that character's FanJi property.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_ZhongGangYiDan : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.ZhongGangYiDan; }
        public override int Base => 4;
        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            // Base 4 times Level, applied once per add, so level 3 gives 12. The true flag goes
            // straight to ChangeProprtyValue.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.FanJi, (Base * entryRecord.Level), true);
        }
    }
}
