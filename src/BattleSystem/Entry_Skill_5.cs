/*
 * Common attacks strike 3 random characters from the default list, or 5 when the attacker holds
 * Skill_1002, at 20% less damage. Each hit has a 30% chance to add one ZhenShe level. Targeting,
 * damage and the status roll are split across three hooks, each checking for a CommonAttack.
 */
using System;
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 普攻随机攻击3个敌人（奠基5个），伤害减少20%
    /// 30%概率施加1层震慑
    /// </summary>
    public class Entry_Skill_5 : EntryMotherClass
    {

        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_5; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                // This is the target count, raised to 5 by Skill_1002 on the attacker.
                int xxser = 3;
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1002) > 0)
                {
                    xxser = 5;
                }
                actionData.TargetList = (actionData.Action_Cha.GetCha_Dead_Alive()).GetRandomObjectInList(xxser);
            }

        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack))
            {
                // The -20 is added to the recorder's list alongside other entries' values.
                damage_Recorder.PercentAddition.Add(-20);
            }
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // 30 of the 100 values from Range(1,101) succeed.
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack) && UnityEngine.Random.Range(1, 101) <= 30)
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.ZhenShe, 1);
            }
        }

    }
}
