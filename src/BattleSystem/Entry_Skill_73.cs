/*
 * Turns the Skill action into a Gain that gives each target a shield through HuDun_Add.
 * WhenCulTarget chooses the targets, and WhenGain sets the shield to 10% of the caster's final HP.
 * The amount doubles when the caster holds Skill_1048, which also widens the targets to the whole
 * living list.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_73 护恤之光
    /// </summary>
    public class Entry_Skill_73 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_73; } }

        /// <summary>
        /// Without Skill_1048 the targets are the caster plus the lowest-HP other living ally.
        /// With it, every living ally is a target.
        /// </summary>
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                var targetList = new List<Battle_Character>();
                var liveList = actionData.Action_Cha.GetCha_Dead_Alive(false, true, false);
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1048) < 1)
                {
                    targetList.Add(actionData.Action_Cha);
                    if (liveList != null)
                    {
                        // The caster is removed first so that the lowest-HP pick cannot be the
                        // caster, who is already in targetList.
                        liveList.Remove(actionData.Action_Cha);
                        // After this in-place sort, index 0 holds the lowest Cur_HP.
                        FrameWorkHelper.ArrayHelper.OrderByMax(liveList, (a) => { return a.battle_Character_Info.Cur_HP; });
                        if (liveList.Count > 0)
                        {
                            targetList.Add(liveList[0]);
                        }
                    }
                }
                else
                {
                    // With Skill_1048 the caster is not removed, so it stays in the list with
                    // everyone else.
                    targetList = liveList;
                }
                actionData.TargetList = targetList;
                actionData.ActionType = ActionType.Gain;
                actionData.AnimType = ActionType.Skill;
            }

        }

        public override void WhenGain(EntryRecord entryRecord, Battle_Character Gainer, Battle_Character Be_Gainer)
        {
            base.WhenGain(entryRecord, Gainer, Be_Gainer);
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.Skill))
            {
                var level = 1;
                if (EntryTrriger.GetEntryLevel(Gainer.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1048) > 0)
                {
                    level = 2;
                }
                // Caster final HP 5000 gives 5000 * 10 / 100 = 500, times 2 with Skill_1048 =
                // 1000. The amount comes from the Gainer's HP, not from the target's.
                var value = Gainer.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * 10 / 100 * level;
                Be_Gainer.battle_Character_Info.HuDun_Add(value);
            }

        }
    }
}
