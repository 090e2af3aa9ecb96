/*
 * A skill hits the whole default list with -50 added to its percent bonus and 20% of the user's
 * final HP added to base attack. Each skill hit then adds a Reduce_ShanBi entry to the target,
 * plus 3 LiuXie levels when the attacker holds Skill_1038. The damage changes go in the first
 * calculation hook, and the status entries come after the hit.
 */
using UnityEngine;
using FrameWorkHelper;
using System.Numerics;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 技能攻击全体敌人，伤害减少50%，并附加自身生命值20%的伤害
    /// 施加15点闪避削弱持续3回合，奠基时额外施加3层流血
    /// </summary>
    public class Entry_Skill_58 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_58; } }
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive();
            }
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(-50);
                // BigInteger division truncates, so 8000 HP adds 1600 to BaseAttack.
                BigInteger hpDamage = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * 20 / 100;
                damage_Recorder.BaseAttack += hpDamage;
            }
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                // The entry is added at level 15, with 3 passed as the third AddEntry argument.
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_ShanBi, 15, 3);  
                // Skill_1038 is checked on the attacker, once per target hit.
                if (EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1038) > 0)
                {
                    Behiter.battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 3);
                }
            }
        }
    }
}
