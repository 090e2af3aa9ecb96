/*
 * Has the same shape as Skill_64 but applies to CommonAttack: common attacks hit the whole
 * GetCha_Dead_Alive(true, true, false) list, and each hit of a common attack gets -20 in its
 * damage percent additions.
 */
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_65 防御解析
    /// </summary>
    public class Entry_Skill_65 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_65; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(true, true, false);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack))
            {
                // Only common attacks are reduced; the holder's Skill actions are not touched by
                // this entry.
                damage_Recorder.PercentAddition.Add(-20);
            }
        }
    }
}
