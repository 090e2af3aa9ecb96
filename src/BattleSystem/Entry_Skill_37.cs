/*
 * Skill_37 entry hooks for skill actions. The skill aims at a single enemy chosen by Cur_HP order
 * and raises BaoJi_Addition by 15. It adds 100 percent damage, plus 50 more when the hit is a
 * BaoJi.
 */
using FrameWorkHelper;
using System.Collections.Generic;

namespace SyviTec.BattleSystem
{ 
    public class Entry_Skill_37 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_37;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.Skill,actionData))
			{
				List<Battle_Character> list = actionData.Action_Cha.GetCha_Dead_Alive(enemy: true);
				// Skill targets the enemy with the lowest current HP.
				ArrayHelper.OrderByMax(list, (Battle_Character a) => a.battle_Character_Info.Cur_HP);
				// GetCountByOrder keeps only the first item of the sorted list.
				actionData.TargetList = ToolClass.GetCountByOrder(list, 1);
			}
		}
		public override void When_Cul_BaoJi(BaoJiRecorder baoJiRecorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
		{
			base.When_Cul_BaoJi(baoJiRecorder, Attacker, BeHiter, entryRecord);
			if(EntryTrriger.CheckCurActionType(ActionType.Skill))
			{
				baoJiRecorder.BaoJi_Addition += 15;
			}
		}
		public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			if (EntryTrriger.CheckCurActionType(ActionType.Skill))
			{
				damage_Recorder.PercentAddition.Add(100);
				// The extra 50 depends on damage_Recorder.BaoJi as it stands when this hook runs.
				// A skill hit without it adds 100 in total, with it 150, as two separate list
				// entries.
				if(damage_Recorder.BaoJi)
				{
					damage_Recorder.PercentAddition.Add(50);
				}

			}
		}
	

    }

}
