/*
 * Skill_26 entry. With Skill_1016, a common attack targets the whole enemy list. Hits of type
 * CommonAttack, LianJi or FanJi on enemy-type characters may drop one random item from the
 * target's drop list. The action type comes from BattleManagerCenter.CurrentAction, so with no
 * current action the drop step is skipped.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.UI;

namespace SyviTec.BattleSystem
{

    public class Entry_Skill_26 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_26;

		public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
		{
			base.WhenCulTarget(entryRecord, actionData);
			if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack,actionData))
			{
				// Without Skill_1016 the TargetList from the base call is left unchanged.
				if(EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1016)>0)
				{
					actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(enemy: true);
				}
			}
		}
		public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			if (MonoSingleton<BattleManagerCenter>.Instance.CurrentAction != null)
			{
				// Any other action type, Skill among them, ends the method with no drop.
				if (MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType != ActionType.CommonAttack && MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType != ActionType.LianJi && MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType != ActionType.FanJi)
				{
					return;
				}
				if(Behiter.Cur_BattleType == Character_BattleType.Enemy)
				{
					int num = 0;
					if (EntryTrriger.GetEntryLevel(Attacker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1016) > 0)
					{
						num = 25;
					}
					// Strict less-than on a roll from 1 to 100: 34 in 100 pass, or 59 in 100 with
					// Skill_1016. Here the roll comes before the drop-list check, unlike Skill_25.
					if (UnityEngine.Random.Range(1, 101) < 35+num)
					{
						List<PropRecorder> list = Behiter.Cur_Character.Only_GetDropProp();
						if (list == null || list.Count < 1)
						{
							return;
						}
						UIPanel_DropProp uIWindows = MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_DropProp>();
						List<PropRecorder> list2 = new List<PropRecorder>();
						list2.Add(ToolClass.GetRandomObjectInList(list));
						uIWindows.Dropprop(list2, Behiter.transform.position);
					}
				}
			}
		}
    }

}
