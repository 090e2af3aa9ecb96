/*
 * At each round end, gives its holder Add_ATK scaled by level.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_XuanYuanJian : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.XuanYuanJian; }
        public override int Base => 3;
        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd(entryRecord, battle_Character);
            // Base 3 times Level, so level 2 gives 6, with this record's stay length. It repeats
            // at every round end.
            battle_Character.battle_Character_Info.AddEntry(EntryNameEnum.Add_ATK, (entryRecord.Level *Base), entryRecord.StayRound);
        }
    }
}
