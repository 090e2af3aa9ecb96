/*
 * Gives the holder 100 extra MaxSP at battle start. On each damage calculation it adds a bonus of
 * current SP × 0.2 × level, and the description text shows level × 0.2 as the per-point rate.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 蓄力
    /// </summary>
    public class Entry_ShenTong_6 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_6;

        public override string ReturnEntryDescription(EntryRecord entryRecord)
        {
            // EntryName_Des is passed through TextHelper and formatted with the rate, so a level 3
            // entry shows 0.6.
            return string.Format(FrameWorkHelper.TextHelper.GetTureText(EntryName_Des),entryRecord.Level*0.2);
        }

       

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);

            User.battle_Character_Info.MaxSP += 100;
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            // Example: SP 150 at level 2 gives 150 × 0.2 × 2 = 60. Any fractional part of the
            // double result is truncated by the int cast.
            long _long =(int)((long)(Attacker.battle_Character_Info.SP) * 0.2 * entryRecord.Level);

            damage_Recorder.PercentAddition.Add((int)(_long));
        }

    }
}
