/*
 * Heals the holder by 10% of its final HP at each round start. Through TrrigerWhenRecovery,
 * healing beyond the HP cap is turned into a shield via HuDun_Add.
 */
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_74 夏目友人帐·生长
    /// </summary>
    public class Entry_Skill_74 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_74; } }

        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            var value = battle_Character.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * 10 / 100;
            battle_Character.battle_Character_Info.RecoveryHP(value);
        }

        public override void TrrigerWhenRecovery(EntryRecord entryRecord, Battle_Character Tatget, System.Numerics.BigInteger FinalHuiFu)
        {
            base.TrrigerWhenRecovery(entryRecord, Tatget, FinalHuiFu);
            // With max HP 1000, Cur_HP 950 and FinalHuiFu 120, value = 120 + 950 - 1000 = 70
            // shield; a heal of 30 gives -20, and nothing is added.
            var value = FinalHuiFu + Tatget.battle_Character_Info.Cur_HP - Tatget.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
            if (value > 0)
            {
                Tatget.battle_Character_Info.HuDun_Add(value);
            }
        }
    }
}
