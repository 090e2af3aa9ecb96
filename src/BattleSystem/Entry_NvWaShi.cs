/*
 * At each round start, gives its holder HuDun worth a share of its HP. While any HuDun remains, it
 * adds -40 to the percent additions of incoming hits.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_NvWaShi : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.NvWaShi; }
        public override int Base => 3;
        public override string ReturnEntryDescription(EntryRecord entryRecord)
        {
            // Fills in Base*Level and 6+2*Level, so level 2 shows 6 and 10.
            return string.Format(FrameWorkHelper.TextHelper.GetTureText(this.EntryName_Des),Base*entryRecord.Level,6+entryRecord.Level*2) ;
        }

        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            System.Numerics.BigInteger hd = battle_Character.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
            // Multiplies first, then divides, so HP 10000 at level 2 gives 10000*3*2/100 = 600.
            hd = hd * Base*entryRecord.Level / 100;
            // HuDun_Add runs at every round start, so the amount is granted again each round.
            battle_Character.battle_Character_Info.HuDun_Add(hd);
        }

        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // HuDun is checked at calculation time, so the cut applies only while some remains.
            if(Behiter.battle_Character_Info.HuDun>0 )
            {
                damage_Recorder.PercentAddition.Add(-40);
            }
        }
    }
}
