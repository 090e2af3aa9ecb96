/*
 * At battle start, every character from GetCha_Dead_Alive(true) gets QieNuo at level 2 with a
 * third argument of 0. Entry_Skill_1013_1 reads QieNuo on attacked characters at 15 percent per
 * level.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1019:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1019;
            }
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart( entryRecord, User );
            List<Battle_Character> teamMats = User.GetCha_Dead_Alive( true );
            // A null list is skipped, and an empty list adds nothing.
            if(teamMats!= null )
            {
                foreach(var e in teamMats )
                {
                    e.battle_Character_Info.AddEntry(  EntryNameEnum.QieNuo, 2, 0);
                }
            }

        }

    }
}
