/*
 * Turns the holder's common attack into a healing action. Targets are taken in order from
 * GetCha_Dead_Alive(false, true, false) after an OrderByMax sort on current HP: one target
 * normally, or three when a Skill_1006 entry is present. During the resulting recovery, it adds 20
 * to the heal's PercentAddition.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 勥.溯光.印旭 
    /// </summary>
    public class Entry_Skill_11 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_11;    

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                var _list = actionData.Action_Cha.GetCha_Dead_Alive(false, true, false);

                //重新排序

                FrameWorkHelper.ArrayHelper.OrderByMax(_list, a => a.battle_Character_Info.Cur_HP);

                // A Skill_1006 entry at any level above zero raises the count from 1 to 3.
                int getrandom = 1;
                //如果有提升
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1006) > 0)
                {
                    getrandom = 3;
                }

                actionData.TargetList = FrameWorkHelper.ToolClass.GetCountByOrder(_list, getrandom);

                // The action is turned into a heal; AnimType keeps CommonAttack for WhenRecovery.
                actionData.ActionType = ActionType.Recovery;
                actionData.AnimType = ActionType.CommonAttack;
            }
        }

        /// <summary>
        /// Both the base hook and the bonus run only when the current action's anim type is
        /// CommonAttack. Recoveries from other sources skip even the base call.
        /// </summary>
        public override void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.CommonAttack))
            {
                base.WhenRecovery(entryRecord, Doctor, sickMan, recovery_Recorder);
                //提供20%的恢复量
                recovery_Recorder.PercentAddition.Add(20);
            }
        }
    }
}
