/*
 * Marks hit targets: after an attack resolves with MZ true, the struck character gets a ZhenShe
 * entry at level 1 with a third argument of 0. Entry_Skill_1003_1, 1004 and 1008 read ZhenShe
 * levels.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_1000 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1000;
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker,
             Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy( entryRecord, Attaker, Behiter, damage_Recorder );

            // When MZ is false nothing is added. The base hook has already run before this check.
            if(damage_Recorder.MZ )
            {
                Behiter.battle_Character_Info.AddEntry(  EntryNameEnum.ZhenShe, 1, 0);
            }



        }



    }
}
