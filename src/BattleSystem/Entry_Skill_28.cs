/*
 * Skill_28 entry hooks for skill actions. The skill hits every enemy in the list and lowers its
 * percent bonus by 50. In return it adds base attack drawn from the attacker's final HP, and it
 * may give each hit target QieNuo.
 */
using FrameWorkHelper;
using System;
using System.Numerics;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{ 
    public class Entry_Skill_28 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_28;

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
				damage_Recorder.PercentAddition.Add(-50);
				// Adds 20 percent of final HP to BaseAttack, with truncating division: HP 1000
				// adds 200, and HP 4 adds 0.
				BigInteger num = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(SyviTec.CharacterSystem.PropertyTypeEnum.HP) * 20 / 100;
				damage_Recorder.BaseAttack += num;
			}
		}

		public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
			// Rolls of 1 to 50 out of 1 to 100 give one QieNuo level, so half of skill hits.
			if (EntryTrriger.CheckCurActionType(ActionType.Skill) && UnityEngine.Random.Range(1, 101) <= 50)
			{
				Behiter.battle_Character_Info.AddEntry(EntryNameEnum.QieNuo, 1);
			}

		}
	}

}
