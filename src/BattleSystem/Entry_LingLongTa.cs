/*
 * At each round start, gives Add_DEF to whichever character in the holder's
 * GetCha_Dead_Alive(false, true, false) list has the lowest HP percent.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_LingLongTa : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.LingLongTa; }
        public override int Base => 10;
        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            List<Battle_Character> targets = battle_Character.GetCha_Dead_Alive(false, true, false);
            // A null or empty list skips that round's grant.
            if (targets != null && targets.Count > 0)
            {
                // GetMin compares GetHP_Percent, so a character at 30% is picked over one at 60%
                // regardless of raw HP.
                Battle_Character target = FrameWorkHelper.ArrayHelper.GetMin(targets, (Battle_Character a) => { return a.battle_Character_Info.GetHP_Percent; });

                // The level is Level*10, and the stay length is copied from this record.
                target.battle_Character_Info.AddEntry(EntryNameEnum.Add_DEF, entryRecord.Level * Base, entryRecord.StayRound);
            }
        }
    }
}
