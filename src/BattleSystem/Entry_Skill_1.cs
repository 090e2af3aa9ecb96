/*
 * Changes the targeting, damage and follow-up effects of the holder's Skill actions. When targets
 * are chosen, a Skill action is retargeted to two random characters from GetCha_Dead_Alive(true,
 * true, false), but only if the holder also has a Skill_1000 entry. Skill hits then gain 80 on
 * PercentAddition and put a level 2 ZhenShe entry on each target hit.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 气场挑衅
    /// </summary>
    public class Entry_Skill_1 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1;

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                var _list = actionData.Action_Cha.GetCha_Dead_Alive(true, true,false);
                // getrandom starts at 1 and becomes 2 only through Skill_1000. When that entry is
                // absent or at level 0, the early return leaves the existing TargetList in place.
                int getrandom = 1;
                //如果有提升
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList,  EntryNameEnum.Skill_1000)>0)
                {
                    getrandom = 2;
                }
                if (getrandom != 2)
                {
                    return;
                }

                // The two random picks replace TargetList outright.
                actionData.TargetList = FrameWorkHelper.ToolClass.GetRandomObjectInList(_list,getrandom);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                //增加80%的伤害
                damage_Recorder.PercentAddition.Add(80);
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                //增加诊视状态
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.ZhenShe,2,0);
            }
        }
    }
}
