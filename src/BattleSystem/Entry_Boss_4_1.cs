/*
 * Mark for the holder's attacks: it adds to crit damage, punishes targets low on HP and heals the
 * holder on kills. None of its hooks checks the action type, so they apply to every attack and
 * kill by the holder.
 */
using System.Numerics;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 7号 BOSS4标记 造成暴击后，暴击额外伤害 50%；目标生命值低于50%时，对其攻击额外伤害100%；击杀目标时，回复目标最大血量的生命值
    /// </summary>
    public class Entry_Boss_4_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_4_1; }
        }

        public override void When_Cul_BaoJi(BaoJiRecorder baoJiRecorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            base.When_Cul_BaoJi(baoJiRecorder, Attacker, BeHiter, entryRecord);
            // Adds a flat 50 to BaoJi_Addition on each crit calculation for the holder.
            baoJiRecorder.BaoJi_Addition += 50;
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // The test is strictly below half: a target at 0.49 gets +100, and one at exactly 0.5
            // does not.
            if (Behiter.battle_Character_Info.GetHP_Percent < 0.5f)
            {
                damage_Recorder.PercentAddition.Add(100);
            }
        }

        public override void WhenKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {
            base.WhenKilled(entryRecord, Attaker, Behiter);
            // The heal equals the victim's final HP property, not the damage dealt; it is skipped
            // when that value is zero or less.
            BigInteger value = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
            if (value > 0)
            {
                Attaker.battle_Character_Info.RecoveryHP(value);
            }
        }
    }
}
