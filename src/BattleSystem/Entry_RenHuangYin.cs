/*
 * Raises its holder's Sp by a flat amount when the battle starts and by a level-based amount at
 * every round end.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_RenHuangYin : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.RenHuangYin; }
        public override int Base => 3;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Adds a flat 50 once, independent of level.
            User.battle_Character_Info.Sp_Change(50, true);
        }

        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd(entryRecord, battle_Character);
            // Adds Base 3 times Level at each round end, so level 4 adds 12 per round.
            battle_Character.battle_Character_Info.Sp_Change((entryRecord.Level * Base), true);
        }
    }
}
