/*
 * Skill_35 entry hooks for common attacks. They hit every enemy in the list at 35 percent less
 * damage and may give each hit target one MeiHuo level.
 */
using FrameWorkHelper;
using System;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{ 
    public class Entry_Skill_35 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_35;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack,actionData))
			{
				actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(enemy: true);
			}
		}
		public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack))
			{
				// Adds a -35 entry to PercentAddition for each target of the common attack.
				damage_Recorder.PercentAddition.Add(-35);
			}
		}
		public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
			int num = 0;
			if (EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1023) > 0)
			{
				num = 30;
			}
			// 20 in 100 rolls pass, or 50 in 100 with Skill_1023; the same Skill_1023 check also
			// raises Skill_34's chance.
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack) && UnityEngine.Random.Range(1, 101) <= 20+num)
			{
				Behiter.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 1);
			}

		}
	}

}
