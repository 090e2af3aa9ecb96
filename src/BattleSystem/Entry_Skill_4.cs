/*
 * Skill actions hit every character in the default GetCha_Dead_Alive list, and each target hit by
 * a skill has an even chance of gaining 2 ZhenShe levels.
 */
using UnityEngine;
using FrameWorkHelper;
using static FrameWorkHelper.ManagerClass.ConfigManager;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 技能攻击全体敌人，50%概率施加2层震慑
    /// </summary>
    public class Entry_Skill_4 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_4; } }
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                // This replaces whatever targets were chosen before this hook.
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive();
            }
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Random.Range with ints excludes the upper bound, so the roll is 1 to 100 and values
            // 1 to 50 pass, which is exactly half the rolls.
            if (EntryTrriger.CheckCurActionType(ActionType.Skill) && UnityEngine.Random.Range(1, 101) <= 50)
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.ZhenShe, 2);
            }
        }

    }
}
