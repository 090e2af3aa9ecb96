/*
 * When its holder heals someone, the healed character gets Add_ATK if at half HP or more,
 * otherwise Add_DEF.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_ShenNongDing : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.ShenNongDing; }
        public override int Base => 3;
        public override void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {
            base.WhenRecovery(entryRecord, Doctor, sickMan, recovery_Recorder);
            // The HP percent is read when the hook runs, and exactly 0.5 takes the Add_ATK branch.
            if (sickMan.battle_Character_Info.GetHP_Percent >= 0.5)
            {
                // Both branches use Base 3 times Level, so level 2 gives 6, with a stay value of
                // 3.
                sickMan.battle_Character_Info.AddEntry(EntryNameEnum.Add_ATK, Base * entryRecord.Level, 3);
            }
            else
            {
                sickMan.battle_Character_Info.AddEntry(EntryNameEnum.Add_DEF, Base * entryRecord.Level, 3);
            }
        }
    }
}
