/*
 * When the formation triggers, each character on the given side gets a copy of this entry.
 * Whenever a holder is hit by an attack that is not a critical, −40 goes on that hit's
 * PercentAddition list. Critical hits pass through unchanged.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_ZhenFa_5 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhenFa_5;
        public override void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {
            base.TrrigeZhenFa(entryRecord, character_BattleType);

            //己方全体 添加五灵同缘
            List<Battle_Character> _List_1 = BattleManagerCenter.Instance.battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == character_BattleType);
            if (_List_1.Count > 0)
            {

                // CopyNew gives each character its own record.
                _List_1.ForEach(a => a.battle_Character_Info.AddEntry(entryRecord.CopyNew()));
            }




        }

        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            Debug.Log("A");
            // This reads damage_Recorder.BaoJi, so the critical must already be decided when this
            // hook runs for crits to be exempt.
            if (!damage_Recorder.BaoJi)
            {
                Debug.Log("B");
                // The flat −40 ignores the entry level.
                damage_Recorder.PercentAddition.Add(-40);
            }
        }
    }
}
