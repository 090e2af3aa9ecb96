/*
 * Uses the same targeting and damage cut as Entry_Skill_82, without the Skill_1054 upgrade. Skill
 * actions pick 3 random characters from GetCha_Dead_Alive() and deal 50 percent less per hit.
 * After a skill hit with MZ true, Sp_Change is called on the target with 50, or with 100 when the
 * attacker has Skill_1056, and with false.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_85:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_85;
            }
        }
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
   
            if(EntryTrriger.CheckCurActionType( ActionType.Skill,actionData ))
            {
       
                List<Battle_Character> survivalEnemies = actionData.Action_Cha.GetCha_Dead_Alive( );
                // The count is fixed at 3 here, while Entry_Skill_82 raises it to 5 with
                // Skill_1054.
                int num = 3;
          
                actionData.TargetList =ToolClass.GetRandomObjectInList<Battle_Character>(survivalEnemies,num);
            }
        }


        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker,
            Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if(EntryTrriger.CheckCurActionType( ActionType.Skill  ))
            {
                damage_Recorder.PercentAddition.Add( -50);
            }
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            // Both conditions must hold, and base.AfterAttakEnemy only runs inside this branch.
            // MZ-false hits and non-skill actions skip the base call entirely.
            if(EntryTrriger.CheckCurActionType(ActionType.Skill) && damage_Recorder.MZ )
            {
                base.AfterAttakEnemy( entryRecord, Attaker, Behiter, damage_Recorder );
                int num = 50;
                // Example: 50 is passed without Skill_1056 on the attacker, and 100 with it.
                if( EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1056)>0 )
                {
                    num =100;
                }
                Behiter.battle_Character_Info.Sp_Change( num, false );

            }
        }
    }
}
