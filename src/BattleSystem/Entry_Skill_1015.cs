/*
 * Each time its owner finishes an attack, every character from the attacker's
 * GetCha_Dead_Alive(false) list gets Add_Damage at level 5 with a third argument of 2. No action
 * type or MZ check is made.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_1015:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1015;
            }
        }

        /// <summary>
        /// Only forwards to the base implementation and adds no behavior of its own.
        /// </summary>
        public override void WhenCul_Fore_FanJi(ActionData actionData, EntryRecord entryRecord)
        {
            base.WhenCul_Fore_FanJi( actionData, entryRecord );
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter,
          Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy( entryRecord, Attaker, Behiter, damage_Recorder );
            List<Battle_Character> teamMats = Attaker.GetCha_Dead_Alive( false );
            // A null list skips the loop, and an empty list adds nothing.
            if(teamMats!= null )
            {
                foreach(var e in teamMats )
                {
                    e.battle_Character_Info.Battle_Character.battle_Character_Info.
                        AddEntry(  EntryNameEnum.Add_Damage, 5,2);
                }
            }

        }
    }
}
