/*
 * Mark built around ShanBi: acquiring it raises ShanBi by 20, each landed hit on the holder adds
 * an Add_ShanBi entry, and the holder's own attacks gain damage from its final ShanBi.
 */
using System.Numerics;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 6号 BOSS2标记 获得时闪避提升20%
    /// 受到命中的攻击时，自身获得【闪避提升5%，2回合】
    /// 攻击时获得自身闪避2倍的增伤
    /// </summary>
    public class Entry_Boss_2_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_2_1; }
        }

        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (damage_Recorder.MZ)
            {
                // Only landed hits (MZ) trigger it; the entry is added with 5 and 2.
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Add_ShanBi, 5, 2);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // Example: a final ShanBi of 25 adds a +50 entry, while a ShanBi of zero or less adds
            // nothing. This applies to every attack, not only Skills.
            BigInteger _shanBi = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ShanBi);
            if (_shanBi > 0)
            {
                damage_Recorder.PercentAddition.Add((int)_shanBi * 2);
            }
        }

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            // The last flag is true here, as in the other bonuses given on acquisition; hooks that
            // work out an absolute amount themselves pass false.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ShanBi, 20, true);
        }
    }
}
