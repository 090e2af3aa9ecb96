/*
 * Skill_25 entry hooks for skill actions. The skill hits every enemy in the list at 65 percent
 * less damage. Each hit on an enemy-type character may drop one random item from that character's
 * drop list through the drop-prop UI panel.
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

    public class Entry_Skill_25 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_25;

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
				// The damage cut is added before any drop check, so it applies even when the
				// target has nothing to drop.
				damage_Recorder.PercentAddition.Add(-65);
				if (Behiter.Cur_BattleType == Character_BattleType.Enemy)
				{
					List<PropRecorder> list = Behiter.Cur_Character.Only_GetDropProp();
					if (list == null || list.Count < 1)
					{
						return;
					}
					int num = 0;
					if (EntryTrriger.GetEntryLevel(Attacker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1016) > 0)
					{
						num = 25;
					}
					// Strict less-than on a roll from 1 to 100: 49 in 100 pass, or 74 in 100 when
					// the attacker holds Skill_1016.
					if (UnityEngine.Random.Range(1, 101) <50+num)
					{
						UIPanel_DropProp uIWindows = MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_DropProp>();
						List<PropRecorder> list2 = new List<PropRecorder>();
						// Only one prop drops per hit, picked at random from the target's list.
						list2.Add(ToolClass.GetRandomObjectInList(list));
						uIWindows.Dropprop(list2, Behiter.transform.position);
					}
				}


			}
		}



	}

}
