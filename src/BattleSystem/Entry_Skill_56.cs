/*
 * A common attack becomes a Recovery on the ISEnemy false list, and the heal is cut by 70%, or by
 * 40% when the healer holds Skill_1036.
 */
using System.Numerics;
using FrameWorkHelper;
using FrameWorkHelper.PublicPackHelper;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 普攻改为治疗全体友方，治疗量减少70%
    /// 奠基时治疗量减少40%
    /// </summary>
    public class Entry_Skill_56 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_56; } }
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(ISEnemy: false);
                // Recovery routes the action through the WhenRecovery hooks, and AnimType
                // CommonAttack marks it for the check there.
                actionData.ActionType = ActionType.Recovery;
                actionData.AnimType = ActionType.CommonAttack;
            }
        }
        public override void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.CommonAttack))
            {
                // Unlike the other hooks, the base call sits inside the check, so it runs only for
                // this redirected common attack.
                base.WhenRecovery(entryRecord, Doctor, sickMan, recovery_Recorder);
                int foundation = 0;
                if (EntryTrriger.GetEntryLevel(Doctor.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1036) > 0)
                {
                    foundation = 1;
                }
                // The value is -70 without the entry and -70 + 30 = -40 with it.
                recovery_Recorder.PercentAddition.Add(-70 + foundation * 30);
            }
        }
    }
}
