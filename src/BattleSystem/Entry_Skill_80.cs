/*
 * Turns the common attack into a Recovery and changes how each heal from this holder is handled,
 * depending on whether the healer holds Skill_1053.
 */
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_80 绿色太阳
    /// </summary>
    public class Entry_Skill_80 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_80; } }

        /// <summary>
        /// The common attack becomes a heal on the three living allies with the lowest current HP.
        /// </summary>
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                var liveList = actionData.Action_Cha.GetCha_Dead_Alive(false, true, false);
                FrameWorkHelper.ArrayHelper.OrderByMax(liveList, (a) => { return a.battle_Character_Info.Cur_HP; });
                actionData.TargetList = FrameWorkHelper.ToolClass.GetCountByOrder(liveList, 3);
                actionData.ActionType = ActionType.Recovery;
                actionData.AnimType = ActionType.CommonAttack;
            }
        }


        public override void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {
            // WhenRecovery checks no action type, so it runs for every recovery this hook
            // receives, not only the one set up above.
            if (EntryTrriger.GetEntryLevel(Doctor.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1053) < 1)
            {
                base.WhenRecovery(entryRecord, Doctor, sickMan, recovery_Recorder);
                // Without Skill_1053 the base handling runs and the heal gets -40 in its percent
                // additions.
                recovery_Recorder.PercentAddition.Add(-40);
            }
            else
            {
                // With Skill_1053, base is not called and no -40 is added; instead the healed
                // character gets Add_ATK at level 35 with 3 as the third argument.
                sickMan.battle_Character_Info.AddEntry(EntryNameEnum.Add_ATK, 35, 3);
            }
        }
    }
}
