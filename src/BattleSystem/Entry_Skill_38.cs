/*
 * Skill_38 entry. Common attacks aim at one enemy chosen by Cur_HP order, and every attack gains
 * damage from MeiHuo on its target.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{ 
	public class Entry_Skill_38 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_38;

		public override int Base => 10;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
			{
				List<Battle_Character> cha_Dead_Alive = actionData.Action_Cha.GetCha_Dead_Alive(enemy: true);
				// Common attacks target the enemy with the lowest current HP.
				ArrayHelper.OrderByMax(cha_Dead_Alive, (Battle_Character a) => a.battle_Character_Info.Cur_HP);
				actionData.TargetList = ToolClass.GetCountByOrder(cha_Dead_Alive, 1);
			}
		}
		public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			// Base is 10 per MeiHuo level, with no cap and no action-type check: level 3 gives 30,
			// and level 0 adds nothing.
			int num = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.MeiHuo) * Base;
			if (num > 0)
			{
				damage_Recorder.PercentAddition.Add(num);
			}
		}
	}

}
