/*
 * When triggered for a side, gathers every current-battle character with that Cur_BattleType and
 * picks the one with the highest final HP. It then passes Level percent of that HP to
 * ChangeProprtyValue. Level is read from the ZhenFa 7 record of OverAllData_Controller.Cha_Dic[1],
 * not from the EntryRecord passed in.
 */
using System.Collections.Generic;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_ZhenFa_7 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.ZhenFa_7;
            }
        }

        public override void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {
            base.TrrigeZhenFa(entryRecord, character_BattleType);

            List<Battle_Character> characters = FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == character_BattleType);
            Battle_Character target = FrameWorkHelper.ArrayHelper.GetMax(characters, b => b.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP));

            characters.Remove(target);
            BigInteger value = target.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
            
            int Level = OverAllData_Controller.Cha_Dic[1].GetZhenFa(7).Level;

            // A level of zero or below skips the change entirely.
            if (Level > 0)
            {
                // BigInteger division drops the fraction. For example, HP 1234 at level 5 gives
                // 1234 × 5 / 100 = 61.
                value = value * Level / 100;
                target.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP, (double)value, false, true);
            }
        }
    }
}
