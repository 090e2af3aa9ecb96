/*
 * Narrows the common attack to the lowest-HP character. When WhenKilled fires, it gives the
 * attacker an Add_ATK entry scaled by the ZhenShe level that the killed character held.
 */
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_8 马街顶针
    /// </summary>
    public class Entry_Skill_8 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_8; } }

        /// <summary>
        /// The common attack targets only the enemy with the lowest current HP.
        /// </summary>
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                var list = actionData.Action_Cha.GetCha_Dead_Alive(true, true, false);
                FrameWorkHelper.ArrayHelper.OrderByMax(list, (a) => { return a.battle_Character_Info.Cur_HP; });
                actionData.TargetList = FrameWorkHelper.ToolClass.GetCountByOrder(list, 1);
            }
        }

        public override void WhenKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {
            base.WhenKilled(entryRecord, Attaker, Behiter);
            // ZhenShe is read from the killed character (Behiter), not from the attacker.
            var value = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.ZhenShe);
            if (value > 0)
            {
                // Each ZhenShe level is worth 10 levels of Add_ATK: ZhenShe 3 gives level 30, with
                // 3 as the third argument, and a target without ZhenShe gives nothing.
                Attaker.battle_Character_Info.AddEntry(EntryNameEnum.Add_ATK, value * 10, 3);
            }
        }
    }
}
