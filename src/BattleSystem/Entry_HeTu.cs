/*
 * Adds a share of the attacker's own DEF to the base attack of each attack it makes.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_HeTu : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.HeTu; }
        public override int Base => 8;
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // DEF*Base*Level/100 with BigInteger truncation, so DEF 500 at level 2 gives
            // 500*8*2/100 = 80.
            System.Numerics.BigInteger def = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.DEF) * Base * entryRecord.Level / 100;
            damage_Recorder.BaseAttack += def;
        }
    }
}
