/*
 * This stackable debuff has a level that decays each round. It lowers the holder's outgoing attack
 * damage by 3 percent per level, capped at 66.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_ZhenShe : EntryMotherClass
    {
        public override string IconName => "Icon_ShenTong_4";
        public override EntryNameEnum EntryName => EntryNameEnum.ZhenShe;
        public override bool Can_Collapse => true;
        public override bool RoundReuceLevel => true;

        public override int Base => 3;
        public override EntryGoodBad EntryGoodBad => EntryGoodBad.Bad;

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            // The literal 3 is used here rather than Base, although both are 3.
            int _Damage = entryRecord.Level * 3;
            // Example: level 10 gives −30, and level 25 would give 75, which is capped to −66.
            if(_Damage >66)
            {
                _Damage = 66;
            }
            // The value is negated so the percent list reduces damage rather than adding to it.
            damage_Recorder.PercentAddition.Add(-_Damage);
        }

     





    }
}
