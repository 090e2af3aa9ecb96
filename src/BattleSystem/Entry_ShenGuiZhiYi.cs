/*
 * Raises the attacker's damage by a level-scaled share of how far its ShanBi exceeds the target's
 * MingZhong.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_ShenGuiZhiYi : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.ShenGuiZhiYi; }
        public override string ReturnEntryDescription(EntryRecord entryRecord)
        {
            // Shows the same 0.2+0.2*Level factor that the damage hook uses, as a double.
            return string.Format(FrameWorkHelper.TextHelper.GetTureText(this.EntryName_Des), 0.2 + (entryRecord.Level * 0.2));
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            // Level 2 gives a factor of 0.6.
            float percentAdd = 0.2f + (entryRecord.Level * 0.2f);
            System.Numerics.BigInteger dirf = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ShanBi) -
               Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.MingZhong);

            // Only a positive gap counts, so equal or lower ShanBi adds nothing.
            if (dirf > 0)
            {
                // PlusFloat_Biginteger combines the gap with the factor. The result is truncated
                // to int before being added as a percent.
                int percent = (int)FrameWorkHelper.NumsHelper.PlusFloat_Biginteger(dirf, percentAdd);
                damage_Recorder.PercentAddition.Add(percent);

            }
        }
    } }
