/*
 * At battle start, gives three ZhenShe levels to every character in the list GetCha_Dead_Alive
 * returns with both enemy and player set. A null list is skipped.
 */
using FrameWorkHelper;
using System.Collections.Generic;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_3 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_3;

		public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
		{
			base.WhenBattleStart(entryRecord, User);
			List<Battle_Character> cha_Dead_Alive = User.GetCha_Dead_Alive(enemy: true, player: true);
			if (cha_Dead_Alive != null)
			{
				foreach (Battle_Character item in cha_Dead_Alive)
				{
					item.battle_Character_Info.AddEntry(EntryNameEnum.ZhenShe, 3);
				}
			}
		}
	}

}
