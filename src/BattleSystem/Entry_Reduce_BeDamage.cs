/*
 * While its holder is being hit, this round-limited entry appends the negated level to the hit's
 * PercentAddition list. The cut applies hit by hit, with no stat to restore.
 */
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
	public partial class Entry_Reduce_BeDamage : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Reduce_BeDamage;
        public override bool RoundLimit => true;

        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // Example: level 15 appends −15 to this hit's percent list.
            damage_Recorder.PercentAddition.Add(-entryRecord.Level);
        }

    }
}
