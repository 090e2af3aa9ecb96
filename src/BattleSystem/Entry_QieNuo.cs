/*
 * This stackable debuff has a level that decays each round. When its holder's attack draws an
 * enemy counter, FanJiAddition rises by a flat 12. When the holder is killed by a known attacker,
 * that attacker gains Add_ATK scaled by this entry's level, and the entry is removed from the dead
 * holder.
 */
using FrameWorkHelper;
using System.Numerics;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_QieNuo : EntryMotherClass
    {
        public override string IconName => "Icon_ShenTong_14";
        public override EntryNameEnum EntryName => EntryNameEnum.QieNuo;
        public override bool Can_Collapse => true;
        public override bool RoundReuceLevel => true;
        public override EntryGoodBad EntryGoodBad => EntryGoodBad.Bad;
        public override void WhenAttackCul_EnemyFanJi(FanJi_Recorder fanJi, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            base.WhenAttackCul_EnemyFanJi(fanJi, Attacker, BeHiter, entryRecord);
            // The +12 is constant and ignores the entry's level.
            fanJi.FanJiAddition += 12;
        }

        public override void WhenBeKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {
            base.WhenBeKilled(entryRecord, Attaker, Behiter);
            // With a null killer, no ATK entry is granted and this record stays on the holder.
            if(Attaker != null)
            {
                // Example: level 3 grants Add_ATK at level 30, with a third argument of 3.
                Attaker.battle_Character_Info.AddEntry(EntryNameEnum.Add_ATK, entryRecord.Level * 10, 3);
                Behiter.battle_Character_Info.RemoveEntry(entryRecord);
            }
        }




    }
}
