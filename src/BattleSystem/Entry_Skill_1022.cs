/*
 * On each of its owner's attack calculations, adds 3 percent damage per MeiHuo level on the
 * attacked character, with no cap. The being-attacked hook only forwards to the base.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1022:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1022;
            }
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            int entryLevel = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList,EntryNameEnum.MeiHuo);
            if(entryLevel>0 )
            {
                // Example: MeiHuo level 30 gives +90. Entry_Skill_1021_1 caps the matching
                // reduction at 60.
                int n = entryLevel *3;
                if (n< 0) return;
                damage_Recorder.PercentAddition.Add( n);
            }
        }
        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );




        }

    }
}
