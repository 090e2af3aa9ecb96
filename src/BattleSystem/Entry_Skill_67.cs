/*
 * Turns the holder's Skill action into a CommonAttack and calls Sp_Change with its MaxSP. At
 * battle start it also gives every other character from GetCha_Dead_Alive(false, true, false) a
 * Mark_YanQin_Skill_67 entry at level 1.
 */
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_67 燕秦乱舞
    /// </summary>
    public class Entry_Skill_67 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_67; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                // After this change, later checks for ActionType.Skill on this action no longer
                // match, and the action is handled as a common attack.
                actionData.ActionType = ActionType.CommonAttack;
                actionData.Action_Cha.battle_Character_Info.Sp_Change(actionData.Action_Cha.battle_Character_Info.MaxSP, true);
            }
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            var targetList = User.GetCha_Dead_Alive(false, true, false);
            if (targetList != null)
            {
                foreach (var item in targetList)
                {
                    // The holder is skipped, so only the other characters get the mark.
                    if (item != User)
                    {
                        item.battle_Character_Info.AddEntry(EntryNameEnum.Mark_YanQin_Skill_67, 1, 0);
                    }
                }
            }
        }
    }
}
