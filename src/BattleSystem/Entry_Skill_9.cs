/*
 * At the end of each round, raises its owner's ATK by 8 percent of the owner's current final ATK
 * and shows a floating label. Entry_Skill_1005 does the same for each character from
 * GetCha_Dead_Alive(false).
 */
using System.Numerics;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;
using SyviTec.SkillSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_9:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_9;
            }
        }

        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd( entryRecord, battle_Character );
            // BigInteger division truncates. Example: final ATK 99 gives 99 * 8 / 100 = 7, and any
            // final ATK below 13 gives 0.
            BigInteger atk = battle_Character.battle_Character_Info.
                BattleData_Manager.GetFinalValue( PropertyTypeEnum.ATK  )*8/100;

            battle_Character.Battle_InfoShow_UI.ShowString( "攻击提升",0,ShowStringType.normal );
            battle_Character.battle_Character_Info.BattleData_Manager.
                ChangeProprtyValue( PropertyTypeEnum.ATK,(double)atk ,false,true);

     

        }

    }
}
