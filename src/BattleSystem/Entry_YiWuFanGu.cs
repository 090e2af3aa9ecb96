/*
 * After each attack, raises the attacker's Sp by a level-based amount.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_YiWuFanGu : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.YiWuFanGu; }
        public override int Base => 3;
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // There is no MZ check here. Base 3 times Level means level 4 adds 12.
            Attaker.battle_Character_Info.Sp_Change(Base * entryRecord.Level, true);
        }
    }
}
