/*
 * Changes this entry's Skill actions at three hook stages: target choice picks random characters,
 * damage calculation lowers the percent addition, and after each hit the target gets a
 * Reduce_MingZhong entry. Each stage checks the acting character for Skill_1040 and, when it is
 * present, widens the effect: 5 targets instead of 3, -35 instead of -20, and entry level 35
 * instead of 15.
 */
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_61 被动 挑衅  debuff
    /// </summary>
    public class Entry_Skill_61 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_61; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                // The candidates come from the same GetCha_Dead_Alive(true, true, false) call that
                // Skill_64, Skill_65 and Skill_8 use as their target source; here the list is then
                // cut down to count random picks.
                var targetList = actionData.Action_Cha.GetCha_Dead_Alive(true, true, false);
                var count = 3;
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1040) > 0)
                {
                    count = 5;
                }
                actionData.TargetList = FrameWorkHelper.ToolClass.GetRandomObjectInList<Battle_Character>(targetList, count);

            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                var temp = 0;
                if (EntryTrriger.GetEntryLevel(Attacker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1040) > 0)
                {
                    temp = 15;
                }
                // Adds a single entry, -20 without Skill_1040 or -35 with it; temp holds only the
                // extra part.
                damage_Recorder.PercentAddition.Add(-20 - temp);
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                var temp = 0;
                if (EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1040) > 0)
                {
                    temp = 20;
                }
                // AddEntry gets level 15, or 35 when the attacker holds Skill_1040, with 3 as its
                // third argument.
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_MingZhong, 15 + temp, 3);
            }
        }
    }
}
