/*
 * Skill damage gets +60%, and after each skill hit the user's ATK rises by 3% per LiuXie level on
 * the target. With Skill_1030, skills pick five random targets instead. Base supplies the
 * per-level percentage read in AfterAttakEnemy.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 技能伤害提升60%
    /// 目标每层流血使自身攻击提升3%
    /// 奠基时技能随机攻击5个敌人
    /// </summary>
    public class Entry_Skill_46 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_46; } }

        /// <summary>
        /// This is the percent of ATK gained per LiuXie level on the hit target.
        /// </summary>
        public override int Base { get => 3;  }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                List<Battle_Character> enemies = actionData.Action_Cha.GetCha_Dead_Alive();
                // Without Skill_1030 the hook returns, and the targets chosen earlier stay as they
                // are.
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1030) < 1) return;
                // GetRandomObjectInList(5) picks from the default list fetched above.
                actionData.TargetList = enemies.GetRandomObjectInList(5);
            }
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(60);
            }
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                int bleedLevel = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.LiuXie);
                if (bleedLevel < 1)
                    return;
                // This uses the current final ATK, so 2000 ATK against 4 LiuXie levels gives
                // 2000*4*3/100 = 240, truncated by BigInteger division.
                BigInteger atkGain = Attaker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK) * bleedLevel * Base / 100;
                Attaker.Battle_InfoShow_UI.ShowString("攻击提升");
                // This runs once per skill hit, so a skill striking several bleeding targets
                // applies several gains.
                Attaker.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, (double)atkGain);
            }
        }

    }
}
