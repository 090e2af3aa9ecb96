/*
 * Boss skill modifier: Skill actions hit three random targets with a +50 damage entry, and a Skill
 * that misses gives the attacker an Add_MingZhong entry. The target and damage hooks call the base
 * hook first.
 */
using System.Collections.Generic;
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss2 幻惑之主
    /// 技能作用目标改为随机3个目标
    /// 技能增伤50%
    /// 技能未命中时，自身命中提升10%【3回合】
    /// </summary>
    public class Entry_Boss_2 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_2; }
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            // As in the other boss entries, the candidates come from GetCha_Dead_Alive(true,
            // true), and three of them are picked at random.
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                List<Battle_Character> TargetInit3 = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
                actionData.TargetList = TargetInit3.GetRandomObjectInList<Battle_Character>(3);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(50);
            }
        }

        /// <summary>
        /// The entry goes on the attacker, not on the target that avoided the hit, with 10 and 3 as
        /// its arguments; it is added only when the missed action is a Skill.
        /// </summary>
        public override void WhenAttackMiss(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                Attacker.battle_Character_Info.AddEntry(EntryNameEnum.Add_MingZhong, 10, 3);
            }
        }
    }
}
