/*
 * At battle start, raises Recovery by 30 for every character returned by GetCha_Dead_Alive(false).
 * The change goes through BattleData_Manager.ChangeProprtyValue with both flags set to true.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1007:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1007;
            }
        }
   

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart( entryRecord, User );
            List<Battle_Character> teamMats = User.GetCha_Dead_Alive(false );
            // A null or empty list skips the loop, so no character is changed.
            if(teamMats != null && teamMats.Count > 0 )
            {
                for(int i=0;i< teamMats.Count;i++)
                {
                    teamMats[i].battle_Character_Info.BattleData_Manager.ChangeProprtyValue
                        (  PropertyTypeEnum.Recovery,30,true,true );


                }
            }
        }

    }
}
