/*
 * On common attacks only, gives the attacker a chance at an extra action. The chance grows by Base
 * percent per ZhenShe level on the target and is capped at 75 percent.
 */
using System;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;
using SyviTec.SkillSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1004:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1004;
            }
        }
        public override int Base
        {
            get
            {
                return 5;
            }
        }


        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );
            // Any other action type returns here, before the level lookup or any random roll.
            if(EntryTrriger.CheckCurActionType( ActionType.CommonAttack )==false)
            {
                return;
            }

            int entryLevel = EntryTrriger.GetEntryLevel( Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.ZhenShe );
            int num = entryLevel *this.Base;
            // Example: ZhenShe level 20 gives 20 * 5 = 100, which is clamped to 75. Level 4 gives
            // 20.
            if(num> 75)
            {
                num = 75;
            }
            // Range(1,101) yields 1 to 100, so a roll at or below num succeeds num times in 100.
            // On success, a white label is shown and ActionCount rises by one.
            if(num>0 && UnityEngine.Random.Range(1,101) <= num )
            {
                Attacker.Battle_InfoShow_UI.ShowString( "行动+1",0,ShowStringType.White );
                Attacker.ActionCount +=1;
            }
        }
    }
}
