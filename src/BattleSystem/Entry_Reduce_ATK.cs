/*
 * This round-limited debuff lowers ATK by its level. It shows a floating label, then calls
 * ChangeProprtyValue with the last argument false. Removal makes the same call with true to give
 * it back.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Reduce_ATK  : EntryMotherClass
    {
        public override bool RoundLimit => true;
        public override EntryNameEnum EntryName => EntryNameEnum.Reduce_ATK;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("攻击降低", 0, ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            // The amount equals entryRecord.Level. For example, level 50 changes ATK by 50, with
            // the third argument true.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, entryRecord.Level, true, false);
        }

        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            // This reads Level at removal time and skips the base hook. A level changed while
            // active is restored at its new value.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, entryRecord.Level, true, true);
        }
    }
}
