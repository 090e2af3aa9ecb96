/*
 * Round-limited entry that raises DamageAddition by the record's Level and shows no floating text.
 * Removal passes the same Level with the last flag false. Skill_1024 grants it with ten times a
 * MeiHuo level.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_Add_Damage : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Add_Damage;

        public override bool RoundLimit => true;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DamageAddition, entryRecord.Level, true, true);
        }
        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DamageAddition, entryRecord.Level, true, false);

        }
    }
}
