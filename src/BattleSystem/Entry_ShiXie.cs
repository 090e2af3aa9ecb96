/*
 * This round-limited debuff works in both directions of an attack. The holder's own attacks get
 * MZ_Addition −25, and attacks against the holder get +25. Its description text shows the rounds
 * the entry still has.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_ShiXie : EntryMotherClass
    {
        public override string IconName => "Icon_ShenTong_17";
        public override EntryGoodBad EntryGoodBad => EntryGoodBad.Bad;
        public override EntryNameEnum EntryName => EntryNameEnum.ShiXie;

        public override bool RoundLimit => true;

        public override string ReturnEntryDescription(EntryRecord entryRecord)
        {
            // StayRound fills the first format slot of the localized text.
            return string.Format(TextHelper.GetTureText(EntryName_Des), entryRecord.StayRound);
        }      
        
        public override void WhenAttack_MingZhong(MingZhong_Recorder mingZhong_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            // This is a flat −25 that ignores level, and neither hit hook calls its base.
            mingZhong_Recorder.MZ_Addition -= 25;
        }

        public override void WhenBE_Attack_MingZhong(MingZhong_Recorder mingZhong_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            // This is the mirror bonus, applied when the holder is the target.
            mingZhong_Recorder.MZ_Addition += 25;
        }
    }
}
