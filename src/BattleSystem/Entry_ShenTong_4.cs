/*
 * When the holder dodges, it grants itself an Add_ATK entry whose level is its final ShanBi value
 * × Base × level / 10, with 2 as the third argument.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 聚气
    /// </summary>
    public class Entry_ShenTong_4 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_4;

        public override void WhenBehitShanBi(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenBehitShanBi(entryRecord, damage_Recorder, Attacker, Behiter);
            //增加攻击力，3点提升1%
            var _BigInteger = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue((CharacterSystem.PropertyTypeEnum.ShanBi)) * this.Base * entryRecord.Level / 10;

            // Values above int.MaxValue are clamped to it before the cast, so the level cannot
            // wrap to a negative number.
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Add_ATK, (int)(_BigInteger > int.MaxValue ? int.MaxValue : _BigInteger),2);

        }

    }
}
