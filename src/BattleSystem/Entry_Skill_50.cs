/*
 * Common attacks hit every character in the default list at 40% less damage, and each hit has a
 * 60% chance to add one LiuXie level.
 */
using FrameWorkHelper;
using System;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 普攻攻击全体敌人，伤害减少40%
    /// 60%概率施加流血
    /// </summary>
    public class Entry_Skill_50 : EntryMotherClass
    {

        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_50; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                // This replaces earlier targeting with the whole list.
                actionData.TargetList = (actionData.Action_Cha.GetCha_Dead_Alive());
            }
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack))
            {
                // The reduction is applied per target in the damage calculation, so each of the
                // many hits carries the -40.
                damage_Recorder.PercentAddition.Add(-40);
            }
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // The CommonAttack check comes first, so through short-circuit && the random roll only
            // runs for common attacks.
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack) && UnityEngine.Random.Range(1, 101) <= 60)
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 1);
            }
        }
    }
}
