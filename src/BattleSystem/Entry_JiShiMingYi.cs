/*
 * Whenever its holder heals someone, the healed character gains Add_ATK.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_JiShiMingYi : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.JiShiMingYi; }
        public override int Base => 10;
        public override void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {
            base.WhenRecovery(entryRecord, Doctor, sickMan, recovery_Recorder);
            // The entry goes to sickMan, not the healer. It is Base 10 times Level, so level 2
            // gives 20, with a stay value of 2.
            sickMan.battle_Character_Info.AddEntry(EntryNameEnum.Add_ATK, Base * entryRecord.Level, 2);
        }
    }
}
