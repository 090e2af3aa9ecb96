/*
 * Shapes the holder's Skill action in three steps. Targets become two random characters from
 * GetCha_Dead_Alive(true, true, false). Each Skill hit gets 20 added to PercentAddition, and after
 * the hit each struck target receives a Reduce_DEF entry of 30 with 2 as the third argument.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 韻 涎.笘蒶.蒨蔥
    /// </summary>
    public class Entry_Skill_16 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_16;

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                var _list = actionData.Action_Cha.GetCha_Dead_Alive(true, true, false);

                // Unlike Entry_Skill_1, no extra entry is needed for the two-target pick, so every
                // Skill action is retargeted.
                actionData.TargetList = FrameWorkHelper.ToolClass.GetRandomObjectInList(_list, 2);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            // Both later hooks call CheckCurActionType without an action argument, so they read
            // the current action rather than one passed in.
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(20);
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_DEF, 30, 2);
            }
        }
    }
}
