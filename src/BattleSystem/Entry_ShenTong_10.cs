/*
 * When the holder takes part in a recovery, the healed character loses HP equal to Base × level
 * percent of its own final HP value.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 嗜血
    /// </summary>
    public class Entry_ShenTong_10 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ShenTong_10;

        public override int Base => 2;

        public override void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {
            base.WhenRecovery(entryRecord, Doctor, sickMan, recovery_Recorder);

            //按最大生命值的比例扣除血量

            var _BigInteger =  sickMan.battle_Character_Info.BattleData_Manager.GetFinalValue((CharacterSystem.PropertyTypeEnum.HP))*Base*entryRecord.Level/100;
            
            // Worked through: a final HP of 5000 with Base 2 at level 3 gives 5000*2*3/100 = 300,
            // which is removed through ReduceHP.
            sickMan.battle_Character_Info.ReduceHP(_BigInteger);
        }
        

    }
}
