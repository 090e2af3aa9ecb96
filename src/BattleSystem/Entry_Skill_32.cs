/*
 * Skill_32 entry hooks for common attacks, both tied to Skill_1020. With it the attack aims at two
 * random enemies, and each hit may give one MeiHuo level.
 */
using FrameWorkHelper;
using System;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_32 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_32;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
			{
				int num = 1;
				if(EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1020)>0)
				{
					num = 2;
				}
				// Without Skill_1020 the method returns and the base call's TargetList stays.
				if(num!=2)
				{
					return;
				}

				actionData.TargetList = ToolClass.GetRandomObjectInList(actionData.Action_Cha.GetCha_Dead_Alive(enemy: true), num);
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
			// Common attacks pass on 25 of 100 rolls, or 55 of 100 with Skill_1020.
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack) && UnityEngine.Random.Range(1, 101) <= 25+num)
			{
				Behiter.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 1);
			}
			
		}



	}

}
