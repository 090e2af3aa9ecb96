/*
 * When triggered for a side, puts a copy of this record on every character on that side. When a
 * holder attacks an Enemy-side character that has drop props, there is a chance to show one random
 * drop at the target's position through the drop panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.UI;

namespace SyviTec.BattleSystem
{
    public class Entry_ZhenFa_9 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.ZhenFa_9;
            }
        }

        public override void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {
            base.TrrigeZhenFa(entryRecord, character_BattleType);

            List<Battle_Character> characters = FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle.FindAll(
                a => a.Cur_BattleType == character_BattleType);
            if (characters.Count > 0)
            {
                foreach (Battle_Character character in characters)
                {
                    character.battle_Character_Info.AddEntry(entryRecord.CopyNew());
                }
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            if (Behiter.Cur_BattleType == Character_BattleType.Enemy)
            {
                if (Behiter == null)
                {
                    return;
                }

                if (Behiter.Cur_Character == null)
                {
                    return;
                }

                List<PropRecorder> allDrop = Behiter.Cur_Character.Only_GetDropProp();

                // No drop is attempted when the target has a null or empty drop list.
                if (allDrop == null || allDrop.Count < 1)
                {
                    return;
                }

                // Unity's int Random.Range excludes the upper bound, so the roll is 1 to 100.
                // Values 1 to 24 pass, a 24 in 100 chance.
                if (UnityEngine.Random.Range(1, 101) < 25)
                {
                    UIPanel_DropProp uIPanel_DropProp = FrameWorkHelper.MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_DropProp>();
                    // Wraps a single randomly chosen prop in a new list, so the panel receives one
                    // item instead of the whole drop list.
                    List<PropRecorder> godDrop = new List<PropRecorder>();
                    godDrop.Add(allDrop.GetRandomObjectInList());

                    uIPanel_DropProp.Dropprop(godDrop, Behiter.transform.position);
                }
            }
        }
    }
}
