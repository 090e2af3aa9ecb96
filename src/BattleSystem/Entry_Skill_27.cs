/*
 * At battle start, calls Sp_Change(30) on every character in the list GetCha_Dead_Alive returns
 * with enemy false and player true, the User included if the list holds it.
 */
using FrameWorkHelper;
using System.Collections.Generic;

namespace SyviTec.BattleSystem
{ 
    public class Entry_Skill_27 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_27;

		public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
		{
			base.WhenBattleStart(entryRecord, User);
			List<Battle_Character> cha_Dead_Alive = User.GetCha_Dead_Alive(enemy: false, player: true);
			if (cha_Dead_Alive != null)
			{
				foreach (Battle_Character item in cha_Dead_Alive)
				{
					item.battle_Character_Info.Sp_Change(30);
				}
			}
		}
	}

}
