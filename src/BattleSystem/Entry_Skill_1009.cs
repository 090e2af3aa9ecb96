/*
 * When its owner is struck with MZ true, one character from GetCha_Dead_Alive(false) gains 5
 * Igonore_DEF and shows a floating label. That character is the one with the highest final ATK.
 * Every qualifying hit repeats the grant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using FrameWorkHelper;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_1009 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1009;
            }
        }

        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker,
           Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack( entryRecord, Attaker, Behiter, damage_Recorder );
            // Attacks with MZ false end here, and nothing is granted.
            if(damage_Recorder.MZ==false )
            {
                return;
            }
            List<Battle_Character> teamMats = Behiter.GetCha_Dead_Alive( false );
            // A null or empty list returns early, so GetMax is only called when there are
            // candidates.
            if(teamMats== null|| teamMats.Count< 1 )
            {
                return;
            }

            // GetMax compares each candidate's final ATK as a BigInteger and returns the character
            // with the largest value.
            Battle_Character mostAtk = ArrayHelper.GetMax<Battle_Character, BigInteger>(teamMats,(a)=>
            { return a.battle_Character_Info.BattleData_Manager. GetFinalValue(  PropertyTypeEnum.ATK, null );});
            // A null result from GetMax skips both the label and the property change.
            if(mostAtk != null )
            {
                mostAtk.Battle_InfoShow_UI.ShowString( "穿透提升",0,ShowStringType.normal );
                mostAtk.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(  PropertyTypeEnum.Igonore_DEF,
                    5,true,true);
            }
           


        }


    }
}
