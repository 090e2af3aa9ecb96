/*
 * Skill_20 entry hooks for common attacks. They aim at two random enemies, or at the whole enemy
 * list when the actor holds Skill_1012. They also lower damage by ten percent and may apply QieNuo
 * to each hit target.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;

namespace SyviTec.BattleSystem
{

    public class Entry_Skill_20: EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_20;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack,actionData))
			{
				List<Battle_Character> cha_Dead_Alive = actionData.Action_Cha.GetCha_Dead_Alive(enemy: true);
				// With Skill_1012 the whole enemy list becomes the targets and the random two-pick
				// below is skipped.
				if(EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1012)>0)
				{
                    actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(enemy: true);
                    return;
				}
				actionData.TargetList = FrameWorkHelper.ToolClass.GetRandomObjectInList(cha_Dead_Alive, 2);
			}
		}
		public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack))
			{
				// Adds a -10 entry to PercentAddition; other entries may put their own values in
				// the same list for the same hit.
				damage_Recorder.PercentAddition.Add(-10);

			}
		}

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Rolls from 1 to 100, and a roll of 50 or less (half of all rolls) gives the hit
            // target one QieNuo level.
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack) && UnityEngine.Random.Range(1, 101) <=50 )
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.QieNuo, 1);
            }

        }
    }

}
