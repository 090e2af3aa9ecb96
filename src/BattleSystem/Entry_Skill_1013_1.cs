/*
 * Adds damage against targets carrying QieNuo. On each attack calculation, the attacked
 * character's QieNuo level times Base is appended to PercentAddition.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1013_1:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1013_1;
            }
        }
        /// <summary>
        /// This is the multiplier applied per QieNuo level below.
        /// </summary>
        public override int Base
        {
            get
            {
                return 15;
            }
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );
            int entryLevel = EntryTrriger.GetEntryLevel( Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.QieNuo );
            // Example: QieNuo level 2, as Entry_Skill_1019 grants, gives 2 * 15 = 30. Level 0
            // gives 0, and nothing is appended.
            int num = entryLevel *this.Base;
            if (num >0)
            {
                damage_Recorder.PercentAddition.Add( num );
            }
         
        }
    }
}
