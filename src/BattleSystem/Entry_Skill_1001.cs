/*
 * At battle start, every character in the list from GetCha_Dead_Alive() with its default arguments
 * gets a ZhenShe entry at level 3. ZhenShe-scaled bonuses such as Entry_Skill_1003_1 therefore
 * apply from the first attack.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1001:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1001;
            }
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart( entryRecord, User );
            List<Battle_Character> Enemys = User.GetCha_Dead_Alive();
            // A null list skips the loop, and an empty list adds nothing.
            if(Enemys!= null )
            {
                foreach(var e in Enemys )
                {
                    e.battle_Character_Info.AddEntry(  EntryNameEnum.ZhenShe, 3, 0);
                }
            }



        }



    }
}
