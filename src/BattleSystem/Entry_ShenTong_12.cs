/*
 * After a hit, rolls a chance to put a level 1 MaBi entry on the target. It only rolls when the
 * target has at least one bad-state entry.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 时运
    /// </summary>
    public class Entry_ShenTong_12 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_12;

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
         
            // 按对方不良状态等级的几率使其麻痹
            var _List = EntryTrriger.FindAllGoodOrBad(Behiter.battle_Character_Info._StateEntryList, EntryGoodBad.Bad);

            if (_List.Count > 0)
            {
                // The chance starts at 10, grows by each bad entry's level and is capped at 35.
                // For example, levels 3 and 4 give 17.
                int _GL = 10;
                foreach (var item in _List)
                {
                    _GL += item.Level;
                }
                if (_GL > 35)
                {
                    _GL = 35;
                }

                // Range(1, 101) yields 1 to 100, so a value of 17 succeeds on 16 of the 100 rolls.
                if (UnityEngine.Random.Range(1, 101) < _GL)
                {
                    Behiter.battle_Character_Info.AddEntry(new EntryRecord(EntryNameEnum.MaBi, 1, 0));
                }

            }
        }
    }
}
