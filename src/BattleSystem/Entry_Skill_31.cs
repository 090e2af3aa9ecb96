/*
 * Skill_31 entry hooks for skill actions. The skill targets two random enemies with 60 percent
 * extra damage. It may give each hit target two MeiHuo levels, more often when the attacker holds
 * Skill_1020.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_31 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_31;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.Skill,actionData))
			{
				List<Battle_Character> list = actionData.Action_Cha.GetCha_Dead_Alive(enemy: true);
				// Two random picks are drawn from the enemy list.
				actionData.TargetList = ToolClass.GetRandomObjectInList(list, 2);
			}
		}
		public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			if (EntryTrriger.CheckCurActionType(ActionType.Skill))
			{
				damage_Recorder.PercentAddition.Add(60);
			}
		}
		public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
			int num = 0;
			if (EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1020) > 0)
			{
				num = 30;
			}
			// The Skill_1020 bonus is read before the action-type check. On a skill, 50 in 100
			// rolls pass, or 80 in 100 with Skill_1020.
			if (EntryTrriger.CheckCurActionType(ActionType.Skill) && UnityEngine.Random.Range(1, 101) <= 50+num)
			{
				Behiter.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 2);
			}

		}


	}

}
