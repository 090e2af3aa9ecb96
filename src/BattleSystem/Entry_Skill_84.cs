/*
 * At battle start, each character from GetCha_Dead_Alive(true, true, false) gets two entries.
 * These are LiuXie at level 2 with a third argument of 0, and Reduce_ShanBi at level 20 with a
 * third argument of 3. This gives Entry_Skill_82 and Entry_Skill_83 LiuXie to work from.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_84:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_84;
            }
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart( entryRecord, User );
            List<Battle_Character> Enemys = User.GetCha_Dead_Alive(true,true,false);
            // A null or empty list skips the loop.
            if(Enemys!= null && Enemys.Count>0)
            {
                for(int i=0;i<Enemys.Count;i++)
                {
                    Enemys[i].battle_Character_Info.AddEntry( EntryNameEnum.LiuXie, 2,0 );
                    Enemys[i].battle_Character_Info.AddEntry( EntryNameEnum.Reduce_ShanBi, 20,3 );
                }
            }

    
        }

    }
}
