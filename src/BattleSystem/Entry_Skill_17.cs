/*
 * Changes the holder's common attacks. When a Skill_1010 entry is present, targets become two
 * random characters from GetCha_Dead_Alive(true, true, false). After each common-attack hit, a
 * roll of 50 in 100 puts a level 1 QieNuo entry on the target.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 仇41 狡.啾啉.狨滗 
    /// </summary>
    public class Entry_Skill_17 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_17;

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                // getrandom can only be 1 or 2, and at 1 the method returns. Without Skill_1010,
                // the targets chosen earlier are kept.
                int getrandom = 1;
                //如果有提升
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1010) > 0)
                {
                    getrandom = 2;
                }
                if (getrandom != 2)
                {
                    return;
                }
                actionData.TargetList = FrameWorkHelper.ToolClass.GetRandomObjectInList(actionData.Action_Cha.GetCha_Dead_Alive(true, true, false), getrandom);
            }
        }

      

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack))
            {

                // Range(1, 101) returns 1 to 100, so <= 50 succeeds on exactly half the rolls.
                if (UnityEngine.Random.Range(1,101)<=50)
                {
                    //给与50%几率增加退避
                    Behiter.battle_Character_Info.AddEntry(EntryNameEnum.QieNuo, 1, 0);
                }
            }
        }

    }
}
