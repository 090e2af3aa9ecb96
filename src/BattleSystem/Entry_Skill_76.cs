/*
 * Makes the Skill action hit the whole GetCha_Dead_Alive(true, true, false) list and, while the
 * holder has Skill_77, may queue the same action again several times by chance. Each Skill hit
 * gets -30 in damage percent additions unless Skill_1050 is held, plus 10 for each stored mark of
 * this entry. Each landed Skill hit (damage_Recorder.MZ) adds one mark, so later hits read a
 * higher count.
 */
using System;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_76 周年舞曲
    /// </summary>
    public class Entry_Skill_76 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_76; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(true, true, false);
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_77) > 0)
                {
                    var value = 50;
                    if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1050) > 0)
                    { value += 30; }
                    for (int i = 0; i < 15; i++)
                    {
                        // Random.Range(1, 101) returns an integer from 1 to 100 and the test is
                        // strict, so each roll succeeds with (value - 1)% chance: 49% at 50 and
                        // 79% at 80. The first failed roll ends the loop, so at most 15 extra
                        // entries are added.
                        if (UnityEngine.Random.Range(1, 101) < value)
                        {
                            FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add(actionData);
                        }
                        else
                        {
                            break;
                        }
                    }

                }
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                if (EntryTrriger.GetEntryLevel(Attacker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1050) < 1)
                {
                    damage_Recorder.PercentAddition.Add(-30);
                }
                // With 4 marks and no Skill_1050, the hit gets -30 and +40 as two separate
                // entries.
                var value = Attacker.battle_Character_Info.GetMarkCount(EntryName);
                damage_Recorder.PercentAddition.Add((int)value * 10);

            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                if (damage_Recorder.MZ)
                {
                    Attaker.battle_Character_Info.AddMark(EntryName, 1);
                }
            }
        }
    }
}
