/*
 * Reduces damage its owner takes from attackers carrying ZhenShe. The reduction is 3 percent per
 * ZhenShe level on the attacker, capped at 66, and is appended to PercentAddition as a negative
 * value.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1008:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1008;
            }
        }
        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );
            int entryLevel = EntryTrriger.GetEntryLevel(Attacker.battle_Character_Info.
                _StateEntryList,EntryNameEnum.ZhenShe);
            if(entryLevel>0 )
            {
                int n =entryLevel*3;
                // Example: level 10 gives -30. Level 25 gives 75, which is clamped to 66, so -66
                // is added. Level 22 is the first level to reach the cap.
                if(n>66 )
                {
                    n = 66;
                }
                damage_Recorder.PercentAddition.Add( -n);
            }
        }
    }
}
