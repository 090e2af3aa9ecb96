/*
 * Skill_34 entry hooks for skill actions. The skill hits every enemy in the list with 20 percent
 * extra damage and may give each hit target one MeiHuo level.
 */
using FrameWorkHelper;
using System;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_34 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_34;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
			{
				actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(enemy: true);
			}
		}
		public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			if (EntryTrriger.CheckCurActionType(ActionType.Skill))
			{
				damage_Recorder.PercentAddition.Add(20);
			}
		}
		public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
			int num = 0;
			// The Skill_1023 check runs before the action-type check, on every attack.
			if (EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1023) > 0)
			{
				num = 30;
			}
			// On a skill, 50 in 100 rolls pass, or 80 in 100 when the attacker holds Skill_1023.
			if (EntryTrriger.CheckCurActionType(ActionType.Skill) && UnityEngine.Random.Range(1, 101) <= 50+num)
			{
				Behiter.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 1);
			}

		}
	}

}
