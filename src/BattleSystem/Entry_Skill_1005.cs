/*
 * At the end of each round, raises the ATK of every character returned by
 * GetCha_Dead_Alive(false). The increase is 8 percent of that character's own final ATK, and a
 * floating label is shown on each character.
 */
using System.Collections.Generic;
using System.Numerics;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;
using SyviTec.SkillSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1005 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1005;
            }
        }

        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd( entryRecord, battle_Character );
            List<Battle_Character>  cha =battle_Character.GetCha_Dead_Alive( false );
            // A null or empty list skips the loop entirely.
            if(cha!= null && cha.Count>0 )
            {
                for (int i=0;i< cha.Count;i++)
                {
          
                    // BigInteger division truncates. Example: final ATK 1234 gives 1234 * 8 / 100
                    // = 98.
                    BigInteger atk = cha[i].battle_Character_Info.
                        BattleData_Manager.GetFinalValue( PropertyTypeEnum.ATK  )*8/100;
                    cha[i].Battle_InfoShow_UI.ShowString(  "攻击提升" ,0,ShowStringType.normal);
                    // The amount is converted to double for ChangeProprtyValue, with the flags
                    // false and true.
                    cha[i].battle_Character_Info.BattleData_Manager.
                        ChangeProprtyValue( PropertyTypeEnum.ATK,(double)atk ,false,true);

                }
            }
        }
    }

}
