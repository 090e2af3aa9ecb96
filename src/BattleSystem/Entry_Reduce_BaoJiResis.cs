/*
 * This round-limited debuff lowers BaoJi_Resist by the entry's level and restores it on removal.
 * Unlike the other reduce entries, it shows no floating label.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Reduce_BaoJiResis : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Reduce_BaoJiResis;
        public override bool RoundLimit => true;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            // The last argument false lowers the stat here. The removal call passes true with the
            // same Level.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Resist,entryRecord.Level,true,false);
            
        }

        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            // Restoration uses entryRecord.Level as it stands at removal, and no base hook is
            // called.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Resist, entryRecord.Level, true, true);
        }
    }
}
