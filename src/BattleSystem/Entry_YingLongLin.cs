/*
 * Runs before a LianJi action is calculated and rolls a chance to queue one more LianJi action for
 * the same character. The new action gets a copy of the targets and a new Damage_Recorder that
 * keeps only BaseAttack.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 教唆
    /// </summary>
    public class Entry_YingLongLin : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.YingLongLin;

        public override int Base => 5;

        //教唆
        public override void WhenCul_Fore_LianJi(ActionData actionData, EntryRecord entryRecord)
        {
            base.WhenCul_Fore_LianJi(actionData, entryRecord);

            if (actionData.ActionType==ActionType.LianJi)
            {
                // Base is 5, so level 4 gives 20, which passes on 19 of the 100 values from
                // Range(1, 101). At level 21 or higher the roll always passes.
                if (UnityEngine.Random.Range(1,101)< Base*entryRecord.Level)
                {
                    //生成一个新的连击
                    ActionData newAction = new ActionData
                    {
                        TargetList = new List<Battle_Character>(actionData.TargetList.ToArray()),
                        Action_Cha = actionData.Action_Cha,
                        ActionType = ActionType.LianJi,
                        Damage_Recorder_Base = new Damage_Recorder
                        {
                            BaseAttack = actionData.Damage_Recorder_Base.BaseAttack
                        }
                    };

                    // The new action is appended to the end of the battle manager's
                    // ActionDataList.
                    FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add(newAction);

                }
            }
        }

    }
}
