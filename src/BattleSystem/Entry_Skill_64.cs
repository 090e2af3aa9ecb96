/*
 * For Skill actions only, the target list is replaced by the whole GetCha_Dead_Alive(true, true,
 * false) list, and each hit of that action gets +40 in its damage percent additions.
 */
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_64 强化剑舞
    /// </summary>
    public class Entry_Skill_64 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_64; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                // There is no count limit: every character returned becomes a target.
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(true, true, false);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                // This overload gets no ActionData, so the check depends on whichever action
                // EntryTrriger treats as current during damage calculation.
                damage_Recorder.PercentAddition.Add(40);
            }
        }
    }
}
