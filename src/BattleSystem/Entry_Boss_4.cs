/*
 * Boss skill modifier: Skill actions strike every candidate with a +100 damage entry, and a
 * critical Skill hit gets a further +50.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss4
    /// 技能作用于全体
    /// 技能额外伤害100%
    /// 技能暴击增伤 50%
    /// </summary>
    public class Entry_Boss_4 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_4; }
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(100);
                // Example: a critical Skill hit carries two entries, +100 and +50, while a
                // non-critical one carries only +100. This depends on BaoJi already being set on
                // the recorder when this hook runs.
                if (damage_Recorder.BaoJi)
                {
                    damage_Recorder.PercentAddition.Add(50);
                }
            }
        }
    }
}
