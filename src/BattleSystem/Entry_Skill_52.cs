/*
 * Skills hit the whole default list with a damage bonus that shrinks as the target count grows:
 * 300 divided by the count, minus 100, as a percent. Skill_1034 doubles the 300.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 技能攻击全体敌人
    /// 伤害加成为300%除以目标数再减100%
    /// 奠基时300%翻倍
    /// </summary>
    public class Entry_Skill_52 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_52; } }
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
                // This is the count of the running action's TargetList, which is the list
                // WhenCulTarget set.
                int cc = MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.TargetList.Count;
                // With zero targets the method returns here, so the division below never divides
                // by zero.
                if (cc < 1)
                    return;
                int multiplier = 1;
                if (EntryTrriger.GetEntryLevel(Attacker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1034) > 0)
                {
                    multiplier = 2;
                }
                // Integer math gives 200 for 1 target, 0 for 3, -40 for 5, and 42-100 = -58 for 7;
                // with Skill_1034 and 4 targets it gives 600/4-100 = 50.
                int  ds = 300 * multiplier / cc - 100;
                damage_Recorder.PercentAddition.Add(ds);
            }
        }
    }
}
