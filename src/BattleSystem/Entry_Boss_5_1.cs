/*
 * Mark that grows the holder's crit with every attack taken: acquiring it adds 30 MingZhong and
 * 100 BaoJi_Damage, and each attack received adds 1 to BaoJi and 1 to BaoJi_Damage.
 */
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 9号 BOSS5标记 获得时增加自身30%命中和100%暴击额外伤害  受到伤害时，增加自身：
    /// 暴击+1%，暴击额外伤害提升+1%，可叠加无上限
    /// </summary>
    public class Entry_Boss_5_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_5_1; }
        }

        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
            // There is no hit check, so misses count too: after ten attacks taken, the holder has
            // +10 BaoJi and +10 BaoJi_Damage on top of the bonus from acquisition.
            Behiter.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi, 1, true);
            Behiter.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Damage, 1, true);
        }

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, 30, true);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Damage, 100, true);
        }
    }
}
