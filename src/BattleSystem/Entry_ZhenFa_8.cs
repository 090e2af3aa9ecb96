/*
 * When triggered for a side, puts a copy of this record on every character on that side. During
 * the attack calculation of a character holding it, the amount by which the attacker's base speed
 * exceeds the target's is added to the damage recorder's percent additions.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_ZhenFa_8 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.ZhenFa_8;
            }
        }

        public override void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {
            base.TrrigeZhenFa(entryRecord, character_BattleType);

            List<Battle_Character> characters = FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle.FindAll(
                a => a.Cur_BattleType == character_BattleType);
            if (characters.Count > 0)
            {
                foreach (Battle_Character character in characters)
                {
                    // CopyNew gives each character an independent record.
                    character.battle_Character_Info.AddEntry(entryRecord.CopyNew());
                }
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            // Compares True_Base_Value of Speed for both sides. For example, 150 against 100 gives
            // 50.
            BigInteger add = Attacker.battle_Character_Info.BattleData_Manager.GetData(PropertyTypeEnum.Speed).True_Base_Value - Behiter.battle_Character_Info.BattleData_Manager.GetData(PropertyTypeEnum.Speed).True_Base_Value;

            // An attacker that is not faster gets no bonus, since a difference of zero or less is
            // ignored.
            if (add > 0)
            {
                try
                {
                    // The explicit BigInteger-to-int conversion throws OverflowException when the
                    // value is out of range. Capping first keeps the cast within int.
                    if (add > int.MaxValue - 1)
                    {
                        add = int.MaxValue - 1;
                    }

                    damage_Recorder.PercentAddition.Add((int)add);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
