/*
 * At battle start, finds the character with the highest final ATK in GetCha_Dead_Alive(false,
 * true, false). That character gets an Add_Damage entry of 35 with 3 as the third argument.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 翹.啾啉.沍牽 战斗开始，给与攻击最高的盟友35%的伤害提升
    /// </summary>
    public class Entry_Skill_18 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_18;

     
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);

            var _list = User.GetCha_Dead_Alive(false, true, false);
            var _cha = FrameWorkHelper.ArrayHelper.GetMax(_list, a => a.battle_Character_Info.BattleData_Manager.GetFinalValue((CharacterSystem.PropertyTypeEnum.ATK)));

            // If GetMax returns null, nothing is added.
            if (_cha != null)
            {
                _cha.battle_Character_Info.AddEntry(EntryNameEnum.Add_Damage, 35, 3);
            }
        }


    }
}
