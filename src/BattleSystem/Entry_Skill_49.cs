/*
 * Skills hit every character in the default list, and each skill hit adds 2 LiuXie levels to its
 * target.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 技能攻击全体敌人
    /// 施加2层流血
    /// </summary>
    public class Entry_Skill_49 : EntryMotherClass
    {

        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_49; } }
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                // This overwrites any targeting done earlier.
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive();
            }
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Only hits during a Skill action add LiuXie; common attacks pass through unchanged.
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 2);

            }
        }
    }
}
