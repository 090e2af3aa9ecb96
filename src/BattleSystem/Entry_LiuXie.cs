/*
 * Damage-over-time status marked Bad. At each round end the holder loses HP equal to a tenth of
 * the highest final ATK in a list of characters fetched from it. At round start, a level of 7 or
 * more swaps it for a ShiXie entry.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.CharacterSystem;
using System.Numerics;
using UnityEngine.UI;
namespace SyviTec.BattleSystem
{
    public class Entry_LiuXie : EntryMotherClass
    {
        public override string IconName => "Icon_ShenTong_2";
        public override bool Can_Collapse => true;
        public override bool RoundReuceLevel => true;
        public override EntryNameEnum EntryName => EntryNameEnum.LiuXie;
        public override EntryGoodBad EntryGoodBad => EntryGoodBad.Bad;
        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd(entryRecord, battle_Character);
            battle_Character.battle_Character_Info.ReduceHP(GetTrrigerValue(entryRecord, battle_Character), "流血-");
        }


        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            // At level 7 or more, a record of level 7 is removed and ShiXie is added with
            // arguments 1 and 3, and red floating text is shown. Level 6 or below does nothing
            // here.
            if (entryRecord.Level >= 7)
            {
                battle_Character.battle_Character_Info.RemoveEntry(new EntryRecord(EntryNameEnum.LiuXie, 7));
                battle_Character.battle_Character_Info.AddEntry(new EntryRecord(EntryNameEnum.ShiXie,1,3));
                battle_Character.Battle_InfoShow_UI.ShowString("失血",0 ,ShowStringType.Red);
            }
        }


        public BigInteger GetTrrigerValue(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            List<Battle_Character> AliveEnmey = battle_Character.GetCha_Dead_Alive(true, true, false);
            BigInteger value = 0;
            // A null or empty list leaves the value at 0, so ReduceHP receives 0. Example: a
            // highest final ATK of 1234 gives 1234 / 10 = 123, because the division is integral.
            if (AliveEnmey != null && AliveEnmey.Count > 0)
            {
                var temp = FrameWorkHelper.ArrayHelper.GetMax(AliveEnmey, a => a.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK));
                value = temp.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK) / 10;
            }
            return value;
        }
    }
}
