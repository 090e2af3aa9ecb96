/*
 * Adds Base × level to damage when EntryTrriger.CheckCurActionType reports the current action as
 * Skill. Base is 20, so a level 2 entry adds 40.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 技巧
    /// </summary>
    public class Entry_ShenTong_5 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_5;

        public override int Base => 20;

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
           

            // Other action types add nothing.
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(Base * entryRecord.Level);
            }

          
        }

    }
}
