/*
 * Gives the target one MeiHuo level on every attack by the holder, hit or miss, with no
 * action-type check and no roll.
 */
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_36 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_36;

		public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
				Behiter.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 1);
		}

		public override void WhenAttackMiss(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
		{
			base.WhenAttackMiss(entryRecord, damage_Recorder, Attacker, Behiter);
				Behiter.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 1);
		}
	}

}
