/*
 * Boss skill modifier plugged into the entry hooks: when the owner's action is a Skill, it picks
 * new targets, raises damage and marks targets that were hit. Each override calls the base hook
 * first and then adds its own effect.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss1 双生复象
    /// 技能作用目标改为随机3个目标
    /// 技能增伤100%
    /// 技能命中时对目标施加【真伤标记5】
    /// </summary>
    public class Entry_Boss_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_1; }
        }

        /// <summary>
        /// Replaces the target list with three random picks from GetCha_Dead_Alive(true, true). The
        /// action is passed in explicitly here, while the damage hooks check the current action
        /// without it.
        /// </summary>
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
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
                // Adds one +100 entry to PercentAddition, alongside whatever other entries this
                // damage calculation collects.
                damage_Recorder.PercentAddition.Add(100);
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                // ZhenShe is added with 5 and 0 only when the hit landed; a missed target gets no
                // mark.
                if (damage_Recorder.MZ)
                {
                    Behiter.battle_Character_Info.AddEntry(EntryNameEnum.ZhenShe, 5, 0);
                }
            }
        }
    }
}
