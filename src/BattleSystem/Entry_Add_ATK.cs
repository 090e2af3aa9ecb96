/*
 * Entry that raises ATK by the record's Level. On add it shows floating text, runs the base add
 * hook, then applies the raise. On removal it makes the same ChangeProprtyValue call with the
 * final flag false.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_Add_ATK : EntryMotherClass
    {
        public override bool RoundLimit => true;
        public override EntryNameEnum EntryName => EntryNameEnum.Add_ATK;
        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("攻击提升",0 ,ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            // Level goes through unchanged, so an Add_ATK record of level 10 changes ATK by 10.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, entryRecord.Level, true, true);
        }
        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, entryRecord.Level, true, false);

        }


    }
}
