/*
 * Boss skill modifier: Skill actions hit three random targets with a +50 damage entry, plus +30
 * against any target that currently has a shield.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss6
    /// 技能作用目标改为随机3人
    /// 技能增伤50%，对于存在护盾的目标，额外增加30%技能伤害【只算一次30%】
    /// </summary>
    public class Entry_Boss_6 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_6; }
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                List<Battle_Character> TargetInit3 = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
                actionData.TargetList = TargetInit3.GetRandomObjectInList(3);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(50);
                //护盾HP》0
                if (Behiter.battle_Character_Info.HuDun > 0)
                {
                    damage_Recorder.PercentAddition.Add(30);
                }
            }
        }
    }
}
