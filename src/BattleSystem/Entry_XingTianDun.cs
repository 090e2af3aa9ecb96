/*
 * Adds a share of HP to damage in two places. It raises base attack while the current action is
 * FanJi, and it raises the FanShang value whenever that is calculated.
 */
using SyviTec.CharacterSystem;
using UnityEngine;
namespace SyviTec.BattleSystem
{
    public class Entry_XingTianDun : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.XingTianDun; }
        public override int Base => 2;
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction != null &&
                FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType == ActionType.FanJi)
            {
                // Uses the attacker's HP times 2*Level over 100, multiplying first, so HP 20000 at
                // level 3 adds 1200 to BaseAttack.
                System.Numerics.BigInteger hp = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * Base * entryRecord.Level / 100;
                damage_Recorder.BaseAttack += hp;
            }
        }

        /// <summary>
        /// Unlike the attack hook, this one adds its value without any action-type check.
        /// </summary>
        public override void WhenCul_FanShang_1(FanShang_Recorder fanShang_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            base.WhenCul_FanShang_1(fanShang_Recorder, Attacker, BeHiter, entryRecord);
            // Reads BeHiter's HP here, not Attacker's, with the same formula.
            System.Numerics.BigInteger hp = BeHiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * Base * entryRecord.Level / 100;
            fanShang_Recorder.FanShangValue += hp;
        }
    }
}
