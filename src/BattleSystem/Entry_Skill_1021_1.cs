/*
 * Cuts damage its owner takes by 3 percent per MeiHuo level on the attacker, capped at 60. The
 * negative amount is appended to PercentAddition. WhenBE_Attack_MingZhong only forwards to the
 * base class.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1021_1:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1021_1;
            }
        }
        public override void WhenBE_Attack_MingZhong(MingZhong_Recorder mingZhong_Recorder, Battle_Character Attacker, 
            Battle_Character BeHiter, EntryRecord entryRecord)
        {
            base.WhenBE_Attack_MingZhong( mingZhong_Recorder, Attacker, BeHiter, entryRecord );

        }

        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );

            // MeiHuo is read from the attacker, not from the owner being hit.
            int entryLevel = EntryTrriger.GetEntryLevel( Attacker.battle_Character_Info._StateEntryList,EntryNameEnum.MeiHuo);
            if(entryLevel>0 )
            {
                int n = entryLevel *3;
                if (n< 0) return;
                // Example: MeiHuo level 8 gives -24. Level 25 gives 75, which is clamped to 60, so
                // -60 is added. Level 20 reaches the cap exactly.
                if(n > 60 )
                {
                    n = 60;
                }
                damage_Recorder.PercentAddition.Add( -n);
            }
        }
    }
}
