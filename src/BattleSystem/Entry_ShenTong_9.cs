/*
 * At round end, adds a shield to the holder equal to 3 × level percent of its final HP value. With
 * HP 2000 at level 2 that is 2000*3*2/100 = 120.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    public class Entry_ShenTong_9 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_9;

        public override int Base => 3;
        

        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd(entryRecord, battle_Character);

            var _mainCHA = battle_Character;

            var _BigInteger = _mainCHA.battle_Character_Info.BattleData_Manager.GetFinalValue((CharacterSystem.PropertyTypeEnum.HP)) * 3 * entryRecord.Level / 100;

            _mainCHA.battle_Character_Info.HuDun_Add( _BigInteger);
        }
       

    }
}
