/*
 * At battle start, each character from GetCha_Dead_Alive(false) gets a Skill_1021_1 entry at level
 * 1. That child entry cuts the damage its holder takes from attackers carrying MeiHuo.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1021:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1021;
            }
        }
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart( entryRecord, User );
            List<Battle_Character> teamMats = User.GetCha_Dead_Alive(false );
            // A null list is skipped, and an empty list adds nothing.
            if(teamMats!= null )
            {
                foreach(var e in teamMats )
                {
                    e.battle_Character_Info.AddEntry(  EntryNameEnum.Skill_1021_1, 1, 0);
                }
            }

        }

    }
}
