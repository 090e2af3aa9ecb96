/*
 * At each round start, the owner gives every character in its ISEnemy false list 10 SP, or 20 when
 * the owner holds Skill_1033.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.CharacterSystem;
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 每回合开始自身及全体友方回复SP 10   正在奠基SP 20
    /// </summary>
    public class Entry_Skill_51 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_51; } }

        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            // The multiplier gives 10 SP per recipient, or 20 with the foundation state; the allies
            // include the owner.
            int multiplier= 1;
            // Only the owner's entries are checked; the allies' own Skill_1033 levels do not
            // matter.
            if (EntryTrriger.GetEntryLevel(battle_Character.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1033) > 0)
            {
                multiplier = 2;
            }
            // false is passed positionally as the ISEnemy argument.
            List<Battle_Character> allys = battle_Character.GetCha_Dead_Alive(false);
            foreach (var item in allys)
            {
                // Sp_Change receives 10 or 20.
                item.battle_Character_Info.Sp_Change(10 * multiplier);
            }
        }
    }
}
