/*
 * At battle start, finds the character with the highest final ATK among GetCha_Dead_Alive(false).
 * That one character gets Add_ATK at level 20 with a third argument of 3, and the others get
 * nothing.
 */
using System.Numerics;
using FrameWorkHelper;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1011:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1011;
            }
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart( entryRecord, User );
            Battle_Character mostAtk = ArrayHelper.GetMax<Battle_Character, BigInteger>(User.GetCha_Dead_Alive(false),
                (a)=>
            { return a.battle_Character_Info.BattleData_Manager.GetFinalValue(  PropertyTypeEnum.ATK,null );});
            // When GetMax returns null, no entry is added.
            if(mostAtk != null )
            {
                mostAtk.battle_Character_Info.AddEntry(  EntryNameEnum.Add_ATK, 20,3);
            }
        }
    }
}
