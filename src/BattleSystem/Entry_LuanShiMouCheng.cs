/*
 * When the entry is added to a character, raises that character's BaoJi_Damage property.
 */
using SyviTec.CharacterSystem;
using static SyviTec.BattleSystem.Battle_Character_Info;
namespace SyviTec.BattleSystem
{
    public class Entry_LuanShiMouCheng : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.LuanShiMouCheng; }
        public override int Base => 20;
        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            // Applies Base 20 times Level once per add, so level 3 gives 60. The true flag goes
            // straight to ChangeProprtyValue.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Damage, (Base * entryRecord.Level), true);
        }
    }
}
