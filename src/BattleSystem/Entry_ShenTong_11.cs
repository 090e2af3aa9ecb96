/*
 * Raises outgoing damage by the summed levels of every bad-state entry on the target, pushed onto
 * PercentAddition as one value. Three bad states at levels 2, 1 and 4 add 7.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 厄运
    /// </summary>
    public class Entry_ShenTong_11 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_11;

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
           

            //提高伤害，被攻击目标当前的不良状态图标数量和等级

            var _List = EntryTrriger.FindAllGoodOrBad(Behiter.battle_Character_Info._StateEntryList, EntryGoodBad.Bad);

            // An empty list adds nothing. The totalLV > 0 check also stops a zero sum from pushing
            // a 0 entry.
            if (_List.Count > 0)
            {
                int totalLV = 0;
                foreach (var item in _List)
                {
                    totalLV += item.Level;
                }

                if (totalLV > 0)
                {
                    damage_Recorder.PercentAddition.Add(totalLV);
                }
            }

        }
    }
}
