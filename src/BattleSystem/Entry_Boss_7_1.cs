/*
 * Mark that adds 30 MingZhong and 50 Recovery when acquired, and calls Sp_Change(10, true) on the
 * holder after every attack taken, whether it hit or missed.
 */
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss7-1	不灭的HP
    /// 增加目标50%回血效果，增加30%命中率，受到伤害时，增加自身10怒气
    /// </summary>
    public class Entry_Boss_7_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_7_1; }
        }

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, 30, true);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Recovery, 50, true);
        }

        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
            // SP is what RefreBloodAndNuQi turns into the NuQi bar fill, as SP / 100.
            Behiter.battle_Character_Info.Sp_Change(10, true);
        }
    }
}
