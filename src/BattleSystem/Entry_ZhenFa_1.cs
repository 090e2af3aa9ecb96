/*
 * When the formation triggers for a side, this finds that side's character with the highest final
 * ATK. It raises that character's ATK by a percentage equal to formation 1's level, taken from
 * OverAllData_Controller. The entryRecord's own level is not used.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_ZhenFa_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhenFa_1;
       

        public override void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {
            base.TrrigeZhenFa(entryRecord, character_BattleType);
            List<Battle_Character> _List = BattleManagerCenter.Instance.battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == character_BattleType);
            //获取攻击力显示最高的
            if (_List.Count > 0)
            {


                    Battle_Character BossC = ArrayHelper.GetMax(_List, a => a.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK));
                    //重复项删除
                    _List.Remove(BossC);

                    BigInteger value = BossC.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK);
                // The level comes from GetZhenFa(1) on the Cha_Dic entry keyed 1, whichever side
                // triggered.
                int BOSSLV = OverAllData_Controller.Cha_Dic[1].GetZhenFa(1).Level;
                if (BOSSLV > 0)
                {
                    // Example: ATK 5000 at level 12 gives 5000 × 12 / 100 = 600. Truncation means
                    // low ATK can round to 0.
                    value = value * BOSSLV / 100;
                    // The third argument false and last true add the amount. It is cast to double
                    // for this call.
                    BossC.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, (double)value, false, true);
                }

            }
        }

        


    }
}
