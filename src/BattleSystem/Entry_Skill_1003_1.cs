/*
 * Adds damage against targets carrying ZhenShe. On each attack calculation, the target's ZhenShe
 * level is multiplied by Base and the result is appended to PercentAddition.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1003_1:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1003_1;
            }
        }
        /// <summary>
        /// This is the multiplier applied per ZhenShe level in WhenAttack_Cul_1 below.
        /// </summary>
        public override int Base
        {
            get
            {
                return 10;
            }
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );
            int entryLevel = EntryTrriger.GetEntryLevel( Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.ZhenShe );
            // Example: ZhenShe level 3 gives 3 * 10 = 30. A target without ZhenShe gives 0, which
            // the check below skips, so no zero value is appended.
            int num = entryLevel *this.Base;
            if (num >0)
            {
                damage_Recorder.PercentAddition.Add( num );
            }
         
        }
    }
}
