/*
 * Skill_24 entry that raises the attacker's ATK by six percent of its current final ATK after
 * every attack, hit or miss, with no action-type check.
 */
using FrameWorkHelper;
using System.Numerics;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_24 : EntryMotherClass
	{
		public override EntryNameEnum EntryName => EntryNameEnum.Skill_24;

		public override int Base => 6;

		public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
		{
			base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
			// BigInteger division truncates: final ATK 250 gives 250*6/100 = 15, and any ATK of 16
			// or less gives 0.
			BigInteger num = Attaker.battle_Character_Info.BattleData_Manager.GetFinalValue(SyviTec.CharacterSystem.PropertyTypeEnum.ATK) * Base / 100;
			Attaker.Battle_InfoShow_UI.ShowString("攻击提升");
			Attaker.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(SyviTec.CharacterSystem.PropertyTypeEnum.ATK, (double)num);
		}

		public override void WhenAttackMiss(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
		{
			base.WhenAttackMiss(entryRecord, damage_Recorder, Attacker, Behiter);
			// Same gain as after a hit, so a miss still raises ATK.
			BigInteger num = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(SyviTec.CharacterSystem.PropertyTypeEnum.ATK) * Base / 100;
            Attacker.Battle_InfoShow_UI.ShowString("攻击提升");
            Attacker.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(SyviTec.CharacterSystem.PropertyTypeEnum.ATK, (double)num);
        }


	}
}
