/*
 * At battle start, gives one Mark_YanQin_Skill_23 level to each character in the list
 * GetCha_Dead_Alive returns with enemy false and player true, except the User.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_23 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_23;

		public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
		{
			base.WhenBattleStart(entryRecord, User);
			List<Battle_Character> cha_Dead_Alive = User.GetCha_Dead_Alive(enemy: false, player: true);
			if (cha_Dead_Alive != null)
			{
				foreach (Battle_Character item in cha_Dead_Alive)
				{
					// The holder itself is skipped, so only the others get the mark.
					if(item!=User)
					item.battle_Character_Info.AddEntry(EntryNameEnum.Mark_YanQin_Skill_23, 1);
				}
			}
		}
	}

}
