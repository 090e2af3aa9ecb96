/*
 * Skill_21 entry that raises damage against targets carrying QieNuo, for any action type.
 */
using FrameWorkHelper;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_21 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_21;

        public override int Base => 15;
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			// Base is 15, so a target with QieNuo level 2 gives 30, while level 0 gives 0 and adds
			// nothing.
			int num = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.QieNuo) *Base;
			if (num > 0)
			{
				damage_Recorder.PercentAddition.Add(num);
			}
		}
	}
}
