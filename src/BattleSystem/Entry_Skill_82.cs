/*
 * Reworks skill actions through three hooks. First, targeting picks random characters from
 * GetCha_Dead_Alive(): 3 of them, or 5 when the actor has Skill_1054. Second, each hit then deals
 * 50 percent less through PercentAddition. Third, after the attack, AddEntry is called on the
 * target with LiuXie and an amount equal to its current LiuXie level, capped at 32, or at 128 when
 * the attacker has Skill_1054. Non-skill actions pass through all three hooks unchanged.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;
using SyviTec.SkillSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_82:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_82;
            }
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
   
            // This check uses the passed actionData. The later hooks call the overload without it.
            if(EntryTrriger.CheckCurActionType( ActionType.Skill,actionData ))
            {
       
                List<Battle_Character> survivalEnemies = actionData.Action_Cha.GetCha_Dead_Alive( );
                int num = 3;
                if(EntryTrriger.GetEntryLevel( actionData.Action_Cha.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1054)> 0 )
                {
                    num = 5;
                }
                // TargetList is reassigned, so whatever targets it held before this hook are
                // replaced.
                actionData.TargetList =ToolClass.GetRandomObjectInList<Battle_Character>(survivalEnemies,num);
            }
        }


        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, 
            Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if(EntryTrriger.CheckCurActionType( ActionType.Skill  ))
            {
                // The -50 is appended only for skill actions and is combined with any other
                // PercentAddition values.
                damage_Recorder.PercentAddition.Add( -50);
            }
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            // base.AfterAttakEnemy runs only inside this branch, so for non-skill actions the base
            // hook is not invoked here.
            if( EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                base.AfterAttakEnemy( entryRecord, Attaker, Behiter, damage_Recorder );
                int entryLevel = EntryTrriger.GetEntryLevel( Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.LiuXie );
                if(entryLevel > 0 )
                {
                    // Example: LiuXie 40 on the target gives 32 when the attacker lacks
                    // Skill_1054, and 40 when it has it. LiuXie 200 with Skill_1054 gives 128. A
                    // target without LiuXie gets nothing.
                    int num = entryLevel;
                    if(EntryTrriger.GetEntryLevel( Attaker.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1054 )> 0 )
                    {
                        if(num > 128 )
                        {
                            num = 128;
                        }
                    }
                    else
                    {
                        if(num > 32 )
                        {
                            num = 32;
                        }
                    }
                    Behiter.battle_Character_Info.AddEntry( EntryNameEnum.LiuXie,  num , 0);
                }
            }
        }

    }
}
