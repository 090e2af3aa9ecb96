/*
 * Defensive mark: acquiring it adds 50 to BaoJi_Resist, and every attack taken raises the holder's
 * DEF by a slice of its base value and shows a popup.
 */
using System.Numerics;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 10号 BOSS3标记 【爆伤抗性提升50%，受到攻击时，提升受击时5%防御，可叠加无上限】
    /// </summary>
    public class Entry_Boss_3_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_3_1; }
        }

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Resist,  50, true);

        }

        public override void AfterBeAttack(
            EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
            // The step is 5% of True_Base_Value using integer division, so it is the same size
            // every time: a base DEF of 1000 gives +50 per attack taken, and a base of 19 gives 0.
            // There is no hit check.
            BigInteger addition = Behiter.battle_Character_Info.BattleData_Manager.GetData(PropertyTypeEnum.DEF)
                .True_Base_Value * 5 / 100;
            Behiter.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF,(double)addition, false);
            Behiter.Battle_InfoShow_UI.ShowString("防御提升");
        }
    }
}
