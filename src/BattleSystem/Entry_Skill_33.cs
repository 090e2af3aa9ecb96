/*
 * Lowers MZ_Addition when the holder is attacked, by 10 per MeiHuo level on the attacker.
 */
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{ 
    public class Entry_Skill_33 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_33;

		public override void WhenBE_Attack_MingZhong(MingZhong_Recorder mingZhong_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
		{
			base.WhenBE_Attack_MingZhong(mingZhong_Recorder, Attacker, BeHiter, entryRecord);
			int entryLevel = EntryTrriger.GetEntryLevel(Attacker.battle_Character_Info._StateEntryList, EntryNameEnum.MeiHuo);
			if (entryLevel > 0)
			{
				// Levels above 6 count as 6, so the cut is at most 60: level 8 gives -60, and
				// level 2 gives -20.
				if (entryLevel > 6)
				{
					entryLevel = 6;
				}
				mingZhong_Recorder.MZ_Addition = mingZhong_Recorder.MZ_Addition - entryLevel * 10;
			}
		}

	}

}
