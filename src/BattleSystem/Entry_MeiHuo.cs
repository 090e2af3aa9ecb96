/*
 * This stackable debuff increases damage dealt to its holder by Base times level. Its level drops
 * each round. Once the level reaches 7 at a round start, the holder loses one action, sees a skip
 * label, and has a level-7 record passed to RemoveEntry.
 */
using FrameWorkHelper;
using System.Numerics;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_MeiHuo : EntryMotherClass
    {
        public override string IconName => "Icon_ShenTong_19";
        public override EntryGoodBad EntryGoodBad => EntryGoodBad.Bad;
        public override bool RoundReuceLevel => true;
        public override bool Can_Collapse => true;
        public override EntryNameEnum EntryName => EntryNameEnum.MeiHuo;

        public override int Base => 3;


        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            // Example: level 4 adds 3 × 4 = 12 to the hit's PercentAddition list. This hook makes
            // no base call.
            int _Damage = (Base * entryRecord.Level);
            damage_Recorder.PercentAddition.Add(_Damage);
        }

        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            // The check runs only at round start, so levels gained mid-round take effect at the
            // next round.
            if (entryRecord.Level >= 7)
            {
                battle_Character.Battle_InfoShow_UI.ShowString("跳过行动", 0, ShowStringType.normal);
                battle_Character.battle_Character_Info.RemoveEntry(new EntryRecord(EntryNameEnum.MeiHuo, 7));
                // ActionCount drops by exactly one however far the level exceeds 7.
                battle_Character.ActionCount -= 1;
            }
        }





    }
}
