/*
 * Raises every attack its owner makes by appending 20 to the damage recorder's PercentAddition
 * list. There is no condition on action type, target or MZ.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1002:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1002;
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );
            // The amount is a flat 20 on each call, because no entry level is read here.
            damage_Recorder.PercentAddition.Add( 20);
        }
    }
}
