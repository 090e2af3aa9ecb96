/*
 * When the formation triggers, each character on the given side gets its own copy of this entry
 * through CopyNew. Whenever a holder's attack misses, the attacker gains Add_MingZhong at a level
 * equal to its current final MingZhong, with a third argument of 2.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_ZhenFa_3 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhenFa_3;
        public override void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {
            base.TrrigeZhenFa(entryRecord, character_BattleType);

            //己方全体 添加五灵同缘  附加获得必中
            List<Battle_Character> _List = BattleManagerCenter.Instance.battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == character_BattleType);
            if (_List.Count > 0)
            {

                // CopyNew gives each character a separate record, so a change on one holder's
                // record leaves the others alone.
                _List.ForEach(a => a.battle_Character_Info.AddEntry(entryRecord.CopyNew()));

            }



        }

        //未命中获得效果
        //迷煞必中
        public override void WhenAttackMiss(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenAttackMiss(entryRecord, damage_Recorder, Attacker, Behiter);

            // MingZhong is read at the moment of the miss. Repeated misses each add a new entry
            // based on the then-current value.
            BigInteger Value = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.MingZhong);
            // The explicit BigInteger-to-int cast throws OverflowException if the value exceeds
            // the int range.
            Attacker.battle_Character_Info.AddEntry(EntryNameEnum.Add_MingZhong, (int)Value, 2);
        }


    }
}
