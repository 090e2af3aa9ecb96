/*
 * This round-limited debuff lowers Recovery by the entry's level after showing a floating label.
 * Removal puts the same amount back.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Reduce_Recovery : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Reduce_Recovery;
        public override bool RoundLimit => true;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("恢复降低", 0, ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            // The last argument false lowers the stat, and removal repeats the call with true.
            // Both calls read entryRecord.Level, so the two amounts match only while the level is
            // unchanged.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Recovery, entryRecord.Level, true, false);
        }

        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            // Like the other reduce entries, removal calls no base hook.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Recovery, entryRecord.Level, true, true);
        }

    }
}
