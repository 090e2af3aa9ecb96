/*
 * Turns the common attack into a Gain on two random characters from GetCha_Dead_Alive(false, true,
 * false). Each receives an Add_ShanBi entry whose level grows as its HP percentage drops.
 */
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_71 绯月
    /// </summary>
    public class Entry_Skill_71 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_71; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                var liveList = actionData.Action_Cha.GetCha_Dead_Alive(false, true, false);
                actionData.TargetList = FrameWorkHelper.ToolClass.GetRandomObjectInList(liveList, 2);
                actionData.ActionType = ActionType.Gain;
                actionData.AnimType = ActionType.CommonAttack;
            }
        }

        public override void WhenGain(EntryRecord entryRecord, Battle_Character Gainer, Battle_Character Be_Gainer)
        {
            base.WhenGain(entryRecord, Gainer, Be_Gainer);
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.CommonAttack))
            {
                var temp = Be_Gainer.battle_Character_Info.GetHP_Percent;
                // One level for each 5 missing percent, rounded down: HP at 0.5 gives (int)50 / 5
                // = 10, so the entry level is 20; at full HP the level is 10.
                var level = (int)((1 - temp) * 100) / 5;
                Be_Gainer.battle_Character_Info.AddEntry(EntryNameEnum.Add_ShanBi, 10 + level, 1);
            }
        }
    }
}
