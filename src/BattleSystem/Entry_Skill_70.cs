/*
 * Turns the Skill action into a Recovery on one character. That character is a random pick from
 * GetCha_Dead_Alive(false, false, false) if the list has anyone, and otherwise the one with the
 * lowest Cur_HP from GetCha_Dead_Alive(false, true, false). During that recovery, WhenRecovery
 * calls BeSave on the target if it is in the Dead state.
 */
using System.Collections.Generic;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_70 治疗光
    /// </summary>
    public class Entry_Skill_70 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_70; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                Battle_Character target = null;
                var deadList = actionData.Action_Cha.GetCha_Dead_Alive(false, false, false);
                if (deadList != null && deadList.Count > 0)
                {
                    target = FrameWorkHelper.ToolClass.GetRandomObjectInList(deadList);
                }
                else
                {
                    deadList = actionData.Action_Cha.GetCha_Dead_Alive(false, true, false);
                    // This branch runs only when the first list is null or empty; GetMin then
                    // takes the member of the second list with the lowest Cur_HP.
                    target = FrameWorkHelper.ArrayHelper.GetMin(deadList, (a) => { return a.battle_Character_Info.Cur_HP; });
                }
                actionData.TargetList = new List<Battle_Character>() { target };
                actionData.ActionType = ActionType.Recovery;
                // AnimType stays Skill so that WhenRecovery can still recognise this action
                // through CheckCurActionType_Anim after ActionType has become Recovery.
                actionData.AnimType = ActionType.Skill;
            }
        }

        public override void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.Skill))
            {
                if (sickMan.Cur_State == StateType.Dead)
                {
                    sickMan.BeSave();
                }
            }
        }
    }
}
