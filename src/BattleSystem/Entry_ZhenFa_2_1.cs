/*
 * On each FanShang calculation for its holder, FanShangValue rises by 30 percent with integer
 * math. Example: 250 gains 75, giving 325, while a value of 3 gains nothing.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_ZhenFa_2_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhenFa_2_1;

        public override void WhenCul_FanShang_1(FanShang_Recorder fanShang_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            base.WhenCul_FanShang_1(fanShang_Recorder, Attacker, BeHiter, entryRecord);
            // The multiply comes before the divide, so precision is lost only in the final
            // truncation.
            BigInteger _Damage = fanShang_Recorder.FanShangValue * 30 / 100;
            fanShang_Recorder.FanShangValue += _Damage;
        }




    }
}
