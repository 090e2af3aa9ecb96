/*
 * Adds a damage bonus equal to the attacker's final MingZhong value × Base × level / 10. The
 * result is clamped before being cast to int.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 诡计
    /// </summary>
    public class Entry_ShenTong_3 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_3;

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // 提高伤害，3点提升1%
            var _BigInteger = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue((CharacterSystem.PropertyTypeEnum.MingZhong)) * this.Base * entryRecord.Level / 10;
            // The clamp keeps the int cast from wrapping. For example, MingZhong 300 at level 2
            // gives 300*Base*2/10, which is 60 × Base.
            if (_BigInteger > 2147483647)
            {
                _BigInteger = 2147483637;
            }
            damage_Recorder.PercentAddition.Add((int)_BigInteger);
        }

    }
}
