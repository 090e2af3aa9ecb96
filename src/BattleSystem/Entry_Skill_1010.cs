/*
 * After a common attack with MZ true, the target has a 50 percent chance of receiving Reduce_DEF
 * at level 30 with a third argument of 2.
 */
using System;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1010:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1010;
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {

            base.AfterAttakEnemy( entryRecord, Attaker, Behiter, damage_Recorder );
            // Both checks come before the roll, so other action types and MZ-false attacks never
            // consume a random number.
            if(EntryTrriger.CheckCurActionType( ActionType.CommonAttack ) ==false)
            {
                return;
            }
            if(damage_Recorder.MZ==false )
            {
                return;
            }

            int n = UnityEngine.Random.Range(1,101);
            // Range(1,101) gives 1 to 100, and values 1 to 50 succeed, which is half the outcomes.
            if(n <= 50 )
            {
                Behiter.battle_Character_Info.AddEntry(  EntryNameEnum.Reduce_DEF, 30,2);
            }
        }
    }
}
