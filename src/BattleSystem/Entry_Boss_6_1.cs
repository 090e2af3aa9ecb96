/*
 * Mark that turns damage taken into attack power: after each attack taken, the holder gains marks
 * equal to 5% of the final damage, and on its own attacks the mark count is added straight to
 * BaseAttack.
 */
using System.Numerics;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss6-1	动态伤害
    /// 受到伤害时，获得受到伤害5%的标记，标记可叠加，无上限，攻击时基础攻击额外增加标记数值
    /// 获得时增加30%命中提升，20%伤害减免
    /// </summary>
    public class Entry_Boss_6_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_6_1; }
        }

        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
            // FinalDamage / 20 is the 5% share: taking 1000 damage adds 50 marks.
            Behiter.battle_Character_Info.AddMark(EntryName, damage_Recorder.FinalDamage / 20);
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // This class never spends the marks, so the bonus stays and grows with later damage
            // taken; it applies to every attack, not only Skills.
            BigInteger temp = Attacker.battle_Character_Info.GetMarkCount(EntryName);
            damage_Recorder.BaseAttack += temp;
        }

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            // These on-acquire bonuses use the true flag, like the other marks.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, 30, true);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DamageReduce, 20, true);
        }
    }
}
