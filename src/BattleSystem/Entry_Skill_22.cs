/*
 * Skill_22 entry hooks for skill actions. The skill aims at a single enemy chosen by Cur_HP order
 * and deals 80 percent extra. A kill made by the skill queues a follow-up FanJi action for the
 * killer. That follow-up is only appended to BattleManagerCenter.ActionDataList, so it runs when
 * the battle manager reaches it, not inside this hook.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{

    public class Entry_Skill_22 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_22;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.Skill,actionData))
			{
				// Sorted by Cur_HP so the first item is the weakest enemy, the one the skill
				// targets.
				List<Battle_Character> cha_Dead_Alive = actionData.Action_Cha.GetCha_Dead_Alive(enemy: true);
				ArrayHelper.OrderByMax(cha_Dead_Alive, (Battle_Character a) => a.battle_Character_Info.Cur_HP);
				// GetCountByOrder takes one item from the front of the sorted list.
				actionData.TargetList = ToolClass.GetCountByOrder(cha_Dead_Alive,1);
			}
		}
		public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			if (EntryTrriger.CheckCurActionType(ActionType.Skill))
			{
				damage_Recorder.PercentAddition.Add(80);

			}
		}
		public override void WhenKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
		{
			base.WhenKilled(entryRecord, Attaker, Behiter);
			// A kill by the skill queues one FanJi action against the enemy with the least
			// remaining HP.
			if(EntryTrriger.CheckCurActionType(ActionType.Skill))
			{
				ActionData actionData = new ActionData();
				actionData.Action_Cha = Attaker;
				actionData.ActionType = ActionType.FanJi;
				List<Battle_Character> list = Attaker.GetCha_Dead_Alive(enemy: true);
				// With no enemies in the list nothing is queued, since there is no target to pick.
				if(list.Count<1)
				{
					return;
				}
				ArrayHelper.OrderByMax(list, (Battle_Character a) => a.battle_Character_Info.Cur_HP);
				actionData.TargetList = ToolClass.GetCountByOrder(list, 1);
				// The queued action gets a fresh Damage_Recorder whose BaseAttack is the killer's
				// final ATK read at the moment of the kill.
				actionData.Damage_Recorder_Base = new Damage_Recorder();
				actionData.Damage_Recorder_Base.BaseAttack = Attaker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK);
				MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add(actionData);
			}
		}
	}

}
