/*
 * Round-limited entry that raises BaoJi_Resist by the record's Level after showing floating text
 * and running the base add hook. Removal repeats that ChangeProprtyValue call with the same Level
 * and the last flag false.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_Add_BaoJiResist : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Add_BaoJiResist;

        public override bool RoundLimit => true;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("抗暴提升",0, ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            // A record of level 15 changes BaoJi_Resist by exactly 15, because nothing scales the
            // Level.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Resist, entryRecord.Level, true, true);
        }
        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Resist, entryRecord.Level, true, false);

        }
    }
}
