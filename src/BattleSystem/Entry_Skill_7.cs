namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_7  冥音·安魂咒
    /// </summary>
    public class Entry_Skill_7 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_7; } }

        /// <summary>
        /// The skill targets the two enemies with the lowest current HP. The list is sorted in
        /// place, smallest first, before the first two are taken.
        /// </summary>
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                var list = actionData.Action_Cha.GetCha_Dead_Alive(true, true, false);
                FrameWorkHelper.ArrayHelper.OrderByMax(list, (a) => { return a.battle_Character_Info.Cur_HP; });
                actionData.TargetList = FrameWorkHelper.ToolClass.GetCountByOrder(list, 2);
            }
        }
        /// <summary>
        /// Adds 50% to skill damage only, not to other action types.
        /// </summary>
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(50);
            }
        }
    }
}
