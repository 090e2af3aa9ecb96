/*
 * Raises the attacker's damage by a level-scaled share of how far its MingZhong exceeds the
 * target's ShanBi.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_XiXingQuJing : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.XiXingQuJing; }
        public override string ReturnEntryDescription(EntryRecord entryRecord)
        {
            // Shows the 0.25+0.25*Level factor as a double, so level 3 shows 1.
            return string.Format(FrameWorkHelper.TextHelper.GetTureText(this.EntryName_Des), 0.25 + (entryRecord.Level * 0.25));
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            // This matches the description's formula; level 1 gives 0.5.
            float percentAdd = 0.25f + (entryRecord.Level * 0.25f);
            System.Numerics.BigInteger dirf = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.MingZhong) -
                Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ShanBi);

            // A gap of zero or less adds nothing.
            if (dirf > 0)
            {
                // The PlusFloat_Biginteger result is truncated to int and added as a single
                // percent entry.
                int percent = (int)FrameWorkHelper.NumsHelper.PlusFloat_Biginteger(dirf, percentAdd);
                damage_Recorder.PercentAddition.Add(percent);

            }
        }

    }
}
