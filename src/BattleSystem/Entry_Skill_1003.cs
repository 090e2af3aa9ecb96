/*
 * At battle start, each character from GetCha_Dead_Alive(false) gets a Skill_1003_1 entry at level
 * 1. That child entry, not this one, carries the damage bonus against ZhenShe-marked targets
 * during attacks.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1003:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1003;
            }
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart( entryRecord, User );
            List<Battle_Character> TeamMats = User.GetCha_Dead_Alive(false);
            // A null list is skipped, and an empty list adds nothing.
            if(TeamMats!= null )
            {
                foreach(var e in TeamMats )
                {
                    e.battle_Character_Info.AddEntry(  EntryNameEnum.Skill_1003_1, 1, 0);
                }
            }

        }

    }
}
