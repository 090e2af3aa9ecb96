/*
 * At battle start, puts a Reduce_BeDamage entry of 30, with 3 as the third argument, on each
 * character from GetCha_Dead_Alive(false, true, false). It also adds 30 to every recovery passing
 * through this hook.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 勳.光锈.光沐
    /// </summary>
    public class Entry_Skill_12 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_12;

      
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            //全体盟友受到的伤害减少30%
            var list = User.GetCha_Dead_Alive(false, true, false);
            // A null list is skipped, so no entries are added.
            if (list != null)
            {
                foreach (var item in list)
                {
                    item.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_BeDamage, 30, 3);
                }
            }

        }

        /// <summary>
        /// Unlike Entry_Skill_11, there is no action-type check here, so every recovery through
        /// this hook gets the bonus.
        /// </summary>
        public override void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {
            base.WhenRecovery(entryRecord, Doctor, sickMan, recovery_Recorder);

            //提供30%的恢复量
            recovery_Recorder.PercentAddition.Add(30);
        }
    }
}
