/*
 * Entry with no round limit that adds to damage each time its holder is attacked. After the base
 * hook it appends its Level to the damage record's PercentAddition list, so a level 30 record
 * appends 30.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_Add_BeDamage : EntryMotherClass
    {

        public override EntryNameEnum EntryName => EntryNameEnum.Add_BeDamage;

        public override bool RoundLimit => false;

        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            damage_Recorder.PercentAddition.Add(entryRecord.Level);
        }
    }
}
