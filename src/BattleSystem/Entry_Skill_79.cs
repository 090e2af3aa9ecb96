/*
 * Turns the Skill action into a Gain on the first 3 characters (5 with Skill_1052) of
 * GetCha_Dead_Alive(false, true, false), taken in list order. Each target gets Add_MingZhong at
 * level 20 with 3 as the third argument. With Skill_1052 it gets a second Add_MingZhong whose
 * level comes from the Lucky value of the character stored under key 1 in
 * OverAllData_Controller.Cha_Dic.
 */
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_79 救援之力
    /// </summary>
    public class Entry_Skill_79 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_79; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                var liveList = actionData.Action_Cha.GetCha_Dead_Alive(false, true, false);
                var count = 3;
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1052) > 0)
                {
                    count = 5;
                }
                // Unlike Skill_80, the list is not sorted first, so the targets are whichever
                // characters come first.
                actionData.TargetList = FrameWorkHelper.ToolClass.GetCountByOrder(liveList, count);
                actionData.ActionType = ActionType.Gain;
                actionData.AnimType = ActionType.Skill;
            }
        }

        public override void WhenGain(EntryRecord entryRecord, Battle_Character Gainer, Battle_Character Be_Gainer)
        {
            base.WhenGain(entryRecord, Gainer, Be_Gainer);
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.Skill))
            {
                Be_Gainer.battle_Character_Info.AddEntry(EntryNameEnum.Add_MingZhong, 20, 3);
                if (EntryTrriger.GetEntryLevel(Gainer.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1052) > 0)
                {
                    var value = OverAllData_Controller.Cha_Dic[1].BattleData_Manager.GetFinalValue(PropertyTypeEnum.Lucky);
                    // A Lucky of 100 or less adds no second entry.
                    if (value > 100)
                    {
                        // Lucky 350 gives 350 / 100 * 2 before the int cast, which is 6 under
                        // integer division or 7 with a fractional type.
                        value = value / 100 * 2;
                        Be_Gainer.battle_Character_Info.AddEntry(EntryNameEnum.Add_MingZhong, (int)value, 3);
                    }
                }
            }
        }
    }
}
