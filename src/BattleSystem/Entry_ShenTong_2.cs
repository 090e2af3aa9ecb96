/*
 * Adds Base × level to PercentAddition when the battle manager's current action is FanJi. Nothing
 * is added when there is no current action or it is of another type.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 反制
    /// </summary>
    public class Entry_ShenTong_2 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_2;

        public override int Base => 5;

        /// <summary>
        /// With Base 5, a level 4 entry adds 20. The null check must stay ahead of the ActionType
        /// read.
        /// </summary>
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            if (FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction != null && FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType == ActionType.FanJi)
            {
                //如果 是反击状态 增加伤害
                damage_Recorder.PercentAddition.Add(Base * (entryRecord.Level));
            }

        }

    }
}
