/*
 * Adds Base × level to PercentAddition when the target's GetHP_Percent is below 0.5. With Base 10,
 * a level 3 entry adds 30.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 战先飞刀
    /// </summary>
    public class Entry_ZhanXianFeiDao : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ZhanXianFeiDao;

        public override int Base => 10;

        public override void WhenAttack_Cul_1(EntryRecord entryRecord,Battle_Character Attacker,Battle_Character Behiter,Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            //如果对方血量 低于百分之50
            if (Behiter.battle_Character_Info.GetHP_Percent < 0.5f)
            {
                // At exactly 0.5 no bonus is added.
                damage_Recorder.PercentAddition.Add(Base * (entryRecord.Level));
            }
        }

    }
}
