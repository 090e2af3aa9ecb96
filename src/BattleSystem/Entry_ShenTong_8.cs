/*
 * When the holder is about to take a hit flagged MZ, it lowers that hit's damage by a percentage.
 * The percentage is its own final ShanBi value × Base × level / 10, capped at 50.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 反伤2
    /// </summary>
    public class Entry_ShenTong_8 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_8;

        public override int Base => 1;
        

        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord,Battle_Character Attacker,Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (damage_Recorder.MZ)
            {
                var _BigInteger = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue((CharacterSystem.PropertyTypeEnum.ShanBi)) * Base * entryRecord.Level / 10;

                // Example: ShanBi 300 at level 2 gives 60, which the cap cuts to 50, so -50 is
                // added.
                if (_BigInteger>50)
                {
                    _BigInteger = 50;
                }

                // A zero result adds nothing.
                if (_BigInteger > 0)
                {
                    damage_Recorder.PercentAddition.Add(-(int)_BigInteger);
                }

            }

        }

    }
}
