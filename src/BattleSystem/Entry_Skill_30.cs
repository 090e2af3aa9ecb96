/*
 * Heals the acting character in the WhenCul_Fore_FanJi hook by a share of its final HP value, with
 * no action-type check.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_30 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_30;

		public override void WhenCul_Fore_FanJi(ActionData actionData, EntryRecord entryRecord)
		{
			base.WhenCul_Fore_FanJi(actionData, entryRecord);
			long num = 8L;
			if(EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1018)>0)
			{
				num = 16L;
			}
			// The share is 8 percent, or 16 with Skill_1018, truncated: final HP 1000 heals 80 or
			// 160, and HP 12 heals 0 or 1.
			BigInteger hpRestoreValue = actionData.Action_Cha.battle_Character_Info.BattleData_Manager.GetFinalValue(SyviTec.CharacterSystem.PropertyTypeEnum.HP) * num / 100;
			actionData.Action_Cha.battle_Character_Info.RecoveryHP(hpRestoreValue);
		}

	}

}
