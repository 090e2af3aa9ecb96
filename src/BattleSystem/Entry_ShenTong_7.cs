/*
 * Runs on the hook before a FanJi action is calculated and rolls a chance to queue one more FanJi
 * action for the same character. The new action targets a copy of the same target list and carries
 * over only BaseAttack, in a fresh Damage_Recorder.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 反伤1
    /// </summary>
    public class Entry_ShenTong_7 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_7;

        public override int Base => 8;

        public override void WhenCul_Fore_FanJi(ActionData actionData, EntryRecord entryRecord)
        {
            base.WhenCul_Fore_FanJi(actionData, entryRecord);

            if (actionData.ActionType==ActionType.FanJi)
            {
                // With Base 8, level 3 gives 24, and Range(1, 101) < 24 passes on 23 of 100 rolls.
                // At level 13 or higher the roll always passes.
                if (UnityEngine.Random.Range(1, 101) < Base * entryRecord.Level)
                {
                    //生成一个新的反击
                    ActionData newAction = new ActionData
                    {
                        TargetList = new List<Battle_Character>(actionData.TargetList.ToArray()),
                        Action_Cha = actionData.Action_Cha,
                        ActionType = ActionType.FanJi,
                        Damage_Recorder_Base = new Damage_Recorder
                        {
                            BaseAttack = actionData.Damage_Recorder_Base.BaseAttack
                        }
                    };
                    
                    
                    // The queued action gets its own copy of the target list, so later changes to
                    // either action's list do not reach the other.
                    FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add( newAction);
               
                }
            }
        }

    }
}
