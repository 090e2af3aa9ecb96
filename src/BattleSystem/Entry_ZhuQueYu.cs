/*
 * Each time the holder is hit, it grants itself an Add_ShanBi entry of Base × level with 2 as the
 * third argument. Base is 2, so level 5 gives 10.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 朱雀羽
    /// </summary>
    public class Entry_ZhuQueYu : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ZhuQueYu;

        public override int Base => 2;

        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
            
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Add_ShanBi, Base * entryRecord.Level,2);

        }

    }
}
