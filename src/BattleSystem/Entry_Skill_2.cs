/*
 * Skill_2 entry hooks for common attacks. Target choice changes only when the actor also holds
 * Skill_1000, and each hit may give the target ZhenShe.
 */
using FrameWorkHelper;
using System;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{
	public class Entry_Skill_2 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_2;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
			{
				int num = 1;
				if(EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1000)>0)
				{
					num = 2;
				}
				// Without Skill_1000 the method returns here, so TargetList keeps whatever the
				// base call set. With it, two random picks are drawn from the list
				// GetCha_Dead_Alive returns with both enemy and player set.
				if(num!=2)
				{
					return;
				}

				actionData.TargetList = ToolClass.GetRandomObjectInList(actionData.Action_Cha.GetCha_Dead_Alive(enemy: true, player: true), num);
			}
		}

		public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
			// Unity's int Random.Range excludes its upper bound, so rolls run from 1 to 100 and 1
			// to 50 pass: 50 in 100.
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack) && UnityEngine.Random.Range(1, 101) <= 50)
			{
				Behiter.battle_Character_Info.AddEntry(EntryNameEnum.ZhenShe, 1);
			}
			
		}



	}

}
