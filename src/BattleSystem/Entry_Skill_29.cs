/*
 * Each time the holder is attacked, a roll of 30 or less on 1 to 100 (30 in 100) gives the
 * attacker one QieNuo level, whatever the action type.
 */
using FrameWorkHelper;
using System;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_29 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_29;

		public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
			if (UnityEngine.Random.Range(1, 101) <= 30)
			{
				Attaker.battle_Character_Info.AddEntry(EntryNameEnum.QieNuo, 1);
			}
		}
	}

}
