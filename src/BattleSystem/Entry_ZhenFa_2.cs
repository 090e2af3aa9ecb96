/*
 * When the formation triggers, this changes RetrunDamage by 8 on every character not on the given
 * side. It gives each character on the given side ZhenFa_2_1 at level 1, and that entry boosts
 * FanShangValue by 30 percent.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_ZhenFa_2 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhenFa_2;

        public override void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {
            base.TrrigeZhenFa(entryRecord, character_BattleType);

            // Sides are compared by Cur_BattleType, so every character whose type differs from the
            // triggering side counts as the other side.
            List<Battle_Character> _List = BattleManagerCenter.Instance.battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType != character_BattleType);
            if(_List.Count > 0)
            {
                //对面全体
                _List.ForEach(a => a.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.RetrunDamage, 8));
            }

            //己方全体
            List<Battle_Character> _List1 = BattleManagerCenter.Instance.battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == character_BattleType);
            // An empty side simply skips the step.
            if(_List1.Count > 0)
            {
                
                //附加贯穿效果
                _List1.ForEach(a => a.battle_Character_Info.AddEntry(EntryNameEnum.ZhenFa_2_1,1));
            }



        }





    }
}
