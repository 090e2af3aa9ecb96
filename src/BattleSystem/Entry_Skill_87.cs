/*
 * Cuts damage its owner takes based on the attacker's SP. The further SP sits below 100, the
 * larger the cut, reaching 80 percent at SP 0.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_87:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_87;
            }
        }

        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );
            float sp = Attacker.battle_Character_Info.SP;
            // Example: SP 25 gives 75 / 100 * 80 = 60, so -60 is added. SP 33 gives 53.6, which
            // the int cast truncates to -53. SP 100 or more gives 0 or less, and nothing is added.
            float n = (100-sp)*1.0f/100 *80;
            if(n>0 )
            {
                damage_Recorder.PercentAddition.Add( -(int)n );
            }
         
        }
    }
}
