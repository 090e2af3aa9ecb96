/*
 * When the holder is struck by a hit flagged MZ, a roll puts a random entry from
 * EntryTrriger.entryNameEnums onto the attacker at level 2.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 魔障
    /// </summary>
    public class Entry_ShenTong_13 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_13;
        
        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);

            // Range(0, 101) spans 0 to 100, so < 30 passes on 30 of 101 values.
            if (UnityEngine.Random.Range(0, 101) < 30 && damage_Recorder.MZ)
            {
                Attaker.battle_Character_Info.AddEntry(FrameWorkHelper.ToolClass.GetRandomObjectInList(EntryTrriger.entryNameEnums), 2, 0);
            }
        }
    }
}
